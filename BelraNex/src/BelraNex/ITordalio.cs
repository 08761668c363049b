/*
 * Each operation maps one input object to one output object in a single synchronous call; the
 * contract carries no shared parameters or state between calls. The input and output types in this
 * namespace come in two shapes: classes marshaled as sequential Unicode layouts with fixed-size
 * text buffers, and classes that read or write themselves through BinaryReader or BinaryWriter.
 */
namespace BelraNex
{
    /// <summary>
    /// The calculation engine: one method per engine function, each taking its input and returning its output.
    /// </summary>
    public interface ITordalio
    {
        /// <summary>
        /// Members are grouped by name prefix; C# matches implementations by signature, so the
        /// order here has no effect on implementers.
        /// </summary>
        BNP_Alt_Output BNP_Alt(BNP_Alt_Input input);
        BNP_Motor_Output BNP_Motor(BNP_Motor_Input input);
        BNP_Motors_Output BNP_Motors(BNP_Motors_Input input);
        BNP_Standard_Output BNP_Standard(BNP_Standard_Input input);
        BNP_Sup_Output BNP_Sup(BNP_Sup_Input input);
        BNP_TechData_Output BNP_TechData(BNP_TechData_Input input);
        BNP_TechDataS_Output BNP_TechDataS(BNP_TechDataS_Input input);
        BNP_Voltage_Output BNP_Voltage(BNP_Voltage_Input input);
        CO2CALC_CO2BoosterDesign_Output CO2CALC_CO2BoosterDesign(CO2CALC_CO2BoosterDesign_Input input);
        CO2CALC_GustavLorentzen_Output CO2CALC_GustavLorentzen(CO2CALC_GustavLorentzen_Input input);
        CO2CALC_Pressure2Temperature_Output CO2CALC_Pressure2Temperature(CO2CALC_Pressure2Temperature_Input input);
        CS_Design_Output CS_Design(CS_Design_Input input);
        CS_TechData_Output CS_TechData(CS_TechData_Input input);
        EFI_Design_Output EFI_Design(EFI_Design_Input input);
        EFI_LimitRestriction_Output EFI_LimitRestriction(EFI_LimitRestriction_Input input);
        ESC_Design_Output ESC_Design(ESC_Design_Input input);
        ESC_TechData_Output ESC_TechData(ESC_TechData_Input input);
        /// <summary>
        /// HeatRecovery_Design is stream-based on both sides: its input writes itself with ToData
        /// and its output fills itself with FromData.
        /// </summary>
        HeatRecovery_Design_Output HeatRecovery_Design(HeatRecovery_Design_Input input);
        /// <summary>
        /// HHK_CRSteps mixes the two shapes, pairing a marshaled input with an output that only
        /// reads one Int32 through FromData.
        /// </summary>
        HHK_CRSteps_Output HHK_CRSteps(HHK_CRSteps_Input input);
        /// <summary>
        /// HHK_Design, HS_Design, OHF_Design, OHK_Design and OS_Design return fixed layouts with
        /// two result blocks suffixed 1 and 2, while LH_Design, LLSH_Design and LWV_Design return
        /// an o_Data array read from a stream, so their number of results is not fixed.
        /// </summary>
        HHK_Design_Output HHK_Design(HHK_Design_Input input);
        HHK_TechData_Output HHK_TechData(HHK_TechData_Input input);
        HS_Design_Output HS_Design(HS_Design_Input input);
        HS_TechData_Output HS_TechData(HS_TechData_Input input);
        LH_Design_Output LH_Design(LH_Design_Input input);
        LLSH_Design_Output LLSH_Design(LLSH_Design_Input input);
        /// <summary>
        /// LWV_CapacityCheck and LWV_VolflowCheck take the same input fields, i_Typ, i_Flags and
        /// i_Pass, and differ only in their outputs.
        /// </summary>
        LWV_CapacityCheck_Output LWV_CapacityCheck(LWV_CapacityCheck_Input input);
        LWV_Design_Output LWV_Design(LWV_Design_Input input);
        LWV_VolflowCheck_Output LWV_VolflowCheck(LWV_VolflowCheck_Input input);
        OHF_Design_Output OHF_Design(OHF_Design_Input input);
        OHK_Design_Output OHK_Design(OHK_Design_Input input);
        OS_Design_Output OS_Design(OS_Design_Input input);
        OS_TechData_Output OS_TechData(OS_TechData_Input input);
        PACC_PCPDesign_Output PACC_PCPDesign(PACC_PCPDesign_Input input);
        RECEIV_Design_Output RECEIV_Design(RECEIV_Design_Input input);
        SACC_CPDesign_Output SACC_CPDesign(SACC_CPDesign_Input input);
        SACC_OCADesign_Output SACC_OCADesign(SACC_OCADesign_Input input);
        SACC_OCWDesign_Output SACC_OCWDesign(SACC_OCWDesign_Input input);
        SACC_OSDesign_Output SACC_OSDesign(SACC_OSDesign_Input input);
        SACP_GetTornevanDesignation_Output SACP_GetTornevanDesignation(SACP_GetTornevanDesignation_Input input);
        SACP_Design_Output SACP_Design(SACP_Design_Input input);
        SACP_GetMotorList_Output SACP_GetMotorList(SACP_GetMotorList_Input input);
        SHK_Design_Output SHK_Design(SHK_Design_Input input);
        SHK_TechData_Output SHK_TechData(SHK_TechData_Input input);
        TE_TempPress_Output TE_TempPress(TE_TempPress_Input input);
        TE_TempRef_Output TE_TempRef(TE_TempRef_Input input);
        WBCFG_BubbleTemp_Output WBCFG_BubbleTemp(WBCFG_BubbleTemp_Input input);
        WBCFG_DewTemp_Output WBCFG_DewTemp(WBCFG_DewTemp_Input input);
        WBCFG_Interchange_Output WBCFG_Interchange(WBCFG_Interchange_Input input);
        WBCFG_Package_Output WBCFG_Package(WBCFG_Package_Input input);
        WBCFG_ScrollComb_Output WBCFG_ScrollComb(WBCFG_ScrollComb_Input input);
        WBPOLY_PolyCalc_Output WBPOLY_PolyCalc(WBPOLY_PolyCalc_Input input);
        WBSEER_SEERCoefficient_Output WBSEER_SEERCoefficient(WBSEER_SEERCoefficient_Input input);
        WBSEER_SEERConstants_Output WBSEER_SEERConstants(WBSEER_SEERConstants_Input input);
        WBSEPR_SEPRCoefficient_Output WBSEPR_SEPRCoefficient(WBSEPR_SEPRCoefficient_Input input);
        /// <summary>
        /// These two SACP members sit after the WB group rather than with the other SACP methods.
        /// </summary>
        SACP_Catalogue_Output SACP_Catalogue(SACP_Catalogue_Input input);
        SACP_ShowCompressors_Output SACP_ShowCompressors(SACP_ShowCompressors_Input input);
    }
}
