/*
 * Exposes the exports of the native GalriRio.dll as managed methods of BelraNex.ITordalio, one
 * public method per native entry point. Every public method creates a fresh output object, passes
 * the input to its export through P/Invoke and returns that object, so calls share no state beyond
 * the ERROR_BUFFER_OVERFLOW constant. Fixed-layout inputs and outputs are marshaled as structures.
 * Variable-size data goes through byte arrays: inputs are serialized with ToData, outputs are
 * parsed with FromData, and a buffer that is too small gets one larger retry. Some methods attach
 * the function name and input to an escaping exception before rethrowing it.
 */
namespace GalriRio {
  using System;
  
  
  using System.Linq;
  
  
  using System.Runtime.InteropServices;
  
  using System.IO;



  /// <summary>
  /// The class has no instance fields. Everything a call needs lives in its locals and in the
  /// output object it returns, so on the managed side no call depends on an earlier one or on the
  /// order of calls.
  /// </summary>
  public class GalriRio : BelraNex.ITordalio {
    /// <summary>
    /// Sentinel compared against the native return code in every method that receives its output in
    /// a byte buffer. When this value comes back, the code treats the number left in written as the
    /// byte count the export needed and retries once with that many bytes plus 256. For example, a
    /// report of 5000 after a 4096-byte attempt leads to a 5256-byte buffer on the second call.
    /// </summary>
    protected const int ERROR_BUFFER_OVERFLOW = -1000000000;

    #region DLL Imports.

    /// <summary>
    /// Each import binds to an explicit EntryPoint with StdCall and CharSet.Unicode, so string
    /// fields inside the marshaled structures cross as UTF-16. Input classes are marked [In] only,
    /// so the marshaler copies them to native code but is not asked to copy them back. Output
    /// classes are [In, Out], so the export writes into the object the wrapper created, and the
    /// fields are copied back before the wrapper returns that object.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "BNP_Alt", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_Alt([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Alt_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Alt_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "BNP_Motor", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_Motor([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Motor_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Motor_Output output);
    /// <summary>
    /// The capacity and the written count are separate parameters here. BNP_Motors passes
    /// buffer.Length as size, starts written at 0, and afterwards reads the byte count only from
    /// written.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "BNP_Motors", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_Motors([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Motors_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, int size, ref int written);
    [DllImport("GalriRio.dll", EntryPoint = "BNP_Standard", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_Standard([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Standard_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Standard_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "BNP_Sup", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_Sup([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Sup_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Sup_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "BNP_TechData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_TechData([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_TechData_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_TechData_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "BNP_TechDataS", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_TechDataS([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_TechDataS_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_TechDataS_Output output);
    /// <summary>
    /// size is passed by reference. It holds the capacity of o_TVoltAry on the way in, and
    /// BNP_Voltage reads it back as the number of valid elements.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "BNP_Voltage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_BNP_Voltage([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Voltage_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.BNP_Voltage_Output output, ref int size);
    /// <summary>
    /// This import binds to the native export CO2CALC_CO2FlashgasDesign, while the managed import,
    /// the public method and its BelraNex types use the CO2BoosterDesign name. Searching for either
    /// name finds only one side of this pairing.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "CO2CALC_CO2FlashgasDesign", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_CO2CALC_CO2BoosterDesign([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    /// <summary>
    /// Byte-in, byte-out shape shared by several exports. The serialized input goes in with its
    /// length in inSize. outSize holds the output capacity on entry. On return the wrappers read it
    /// as the bytes written, or as the bytes needed when the return code is ERROR_BUFFER_OVERFLOW.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "CO2CALC_GustavLorentzen", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_CO2CALC_GustavLorentzen([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "CO2CALC_Pressure2Temperature", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_CO2CALC_Pressure2Temperature([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.CO2CALC_Pressure2Temperature_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.CO2CALC_Pressure2Temperature_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "CS_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_CS_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.CS_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.CS_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "CS_TechData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_CS_TechData([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.CS_TechData_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.CS_TechData_Output output);
    /// <summary>
    /// Serialized bytes go in, but the result comes back as a marshaled structure, so EFI_Design
    /// needs no size exchange or retry.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "EFI_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_EFI_Design([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.EFI_Design_Output output);
    /// <summary>
    /// Structure in, byte buffer out, the mirror image of EFI_Design. size carries the capacity in
    /// and the byte count out.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "EFI_LimitRestriction", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_EFI_LimitRestriction([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.EFI_LimitRestriction_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int size);
    [DllImport("GalriRio.dll", EntryPoint = "ESC_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_ESC_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.ESC_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.ESC_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "ESC_TechData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_ESC_TechData([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.ESC_TechData_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.ESC_TechData_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "HeatRecovery_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_HeatRecovery_Design([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "HHK_CRSteps", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_HHK_CRSteps([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HHK_CRSteps_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int size);
    [DllImport("GalriRio.dll", EntryPoint = "HHK_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_HHK_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HHK_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HHK_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "HHK_TechData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_HHK_TechData([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HHK_TechData_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HHK_TechData_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "HS_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_HS_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HS_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HS_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "HS_TechData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_HS_TechData([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HS_TechData_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.HS_TechData_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "LH_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_LH_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.LH_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int size);
    [DllImport("GalriRio.dll", EntryPoint = "LLSH_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_LLSH_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.LLSH_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int size);
    [DllImport("GalriRio.dll", EntryPoint = "LWV_CapacityCheck", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_LWV_CapacityCheck([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.LWV_CapacityCheck_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.LWV_CapacityCheck_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "LWV_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_LWV_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.LWV_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int size);
    [DllImport("GalriRio.dll", EntryPoint = "LWV_VolflowCheck", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_LWV_VolflowCheck([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.LWV_VolflowCheck_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.LWV_VolflowCheck_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "OHF_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_OHF_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OHF_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OHF_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "OHK_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_OHK_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OHK_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OHK_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "OS_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_OS_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OS_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OS_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "OS_TechData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_OS_TechData([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OS_TechData_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.OS_TechData_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "PACC_PCPDesign", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_PACC_PCPDesign([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.PACC_PCPDesign_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.PACC_PCPDesign_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "RECEIV_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_RECEIV_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.RECEIV_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int size);
    [DllImport("GalriRio.dll", EntryPoint = "SACC_CPDesign", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACC_CPDesign([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SACC_CPDesign_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SACC_CPDesign_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "SACC_OCADesign", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACC_OCADesign([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "SACC_OCWDesign", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACC_OCWDesign([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "SACC_OSDesign", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACC_OSDesign([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SACC_OSDesign_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "SACP_GetTornevanDesignation", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACP_GetTornevanDesignation([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "SACP_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACP_Design([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "SACP_GetMotorList", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACP_GetMotorList([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "SACP_Catalogue", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACP_Catalogue([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SACP_Catalogue_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SACP_Catalogue_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "SACP_ShowCompressors", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SACP_ShowCompressors([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SACP_ShowCompressors_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SACP_ShowCompressors_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "SHK_Design", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SHK_Design([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SHK_Design_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SHK_Design_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "SHK_TechData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_SHK_TechData([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SHK_TechData_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.SHK_TechData_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "TE_TempPress", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_TE_TempPress([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.TE_TempPress_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.TE_TempPress_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "TE_TempRef", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_TE_TempRef([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.TE_TempRef_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.TE_TempRef_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "WBCFG_BubbleTemp", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBCFG_BubbleTemp([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBCFG_BubbleTemp_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBCFG_BubbleTemp_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "WBCFG_DewTemp", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBCFG_DewTemp([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBCFG_DewTemp_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBCFG_DewTemp_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "WBCFG_Interchange", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBCFG_Interchange([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBCFG_Interchange_Input input, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBCFG_Interchange_Output output);
    [DllImport("GalriRio.dll", EntryPoint = "WBCFG_Package", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBCFG_Package([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "WBCFG_ScrollComb", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBCFG_ScrollComb([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    /// <summary>
    /// Structure in, byte buffer out, with the same size convention as EFI_LimitRestriction.
    /// WBPOLY_PolyCalc regrows the buffer on overflow in the same way.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "WBPOLY_PolyCalc", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBPOLY_PolyCalc([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBPOLY_PolyCalc_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "WBSEER_SEERCoefficient", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBSEER_SEERCoefficient([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int outSize);
    [DllImport("GalriRio.dll", EntryPoint = "WBSEER_SEERConstants", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBSEER_SEERConstants([In, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBSEER_SEERConstants_Input input, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] output, ref int size);
    /// <summary>
    /// One of three imports that take serialized bytes and fill a structure directly; the other two
    /// are EFI_Design and SACC_OSDesign.
    /// </summary>
    [DllImport("GalriRio.dll", EntryPoint = "WBSEPR_SEPRCoefficient", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    static extern int Native_Call_WBSEPR_SEPRCoefficient([In, MarshalAs(UnmanagedType.LPArray)] byte[] input, int inSize, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BelraNex.WBSEPR_SEPRCoefficient_Output output);
    #endregion




    /// <summary>
    /// Structure-to-structure call. The native return code is discarded, so any status has to come
    /// from the output's own fields. If the call raises an exception, for example when GalriRio.dll
    /// or the entry point cannot be found, the exception gets "func" and "in" entries in
    /// Exception.Data before it is rethrown. A handler can then see which export failed and with
    /// what input.
    /// </summary>
    public BelraNex.BNP_Alt_Output BNP_Alt(BelraNex.BNP_Alt_Input input) {
      var result = new BelraNex.BNP_Alt_Output();
      try  {
        Native_Call_BNP_Alt(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_Alt");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Same structure exchange and exception tagging as BNP_Alt, but against the BNP_Motor export
    /// and its own input and output types.
    /// </summary>
    public BelraNex.BNP_Motor_Output BNP_Motor(BelraNex.BNP_Motor_Input input)
    {
      var result = new BelraNex.BNP_Motor_Output();
      try
      {
        Native_Call_BNP_Motor(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_Motor");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Receives a variable-length reply as raw bytes instead of a marshaled structure. Everything
    /// from the first native call to parsing sits inside the try, so a FromData failure is tagged
    /// with func and in just like a native failure.
    /// </summary>
    public BelraNex.BNP_Motors_Output BNP_Motors(BelraNex.BNP_Motors_Input input)
    {
      var result = new BelraNex.BNP_Motors_Output();
      try {
        var written = 0;
        var buffer = new byte[4096];
        // written is not reset before the retry because the capacity travels on its own in size.
        // Only the new buffer.Length changes between the two calls.
        var err = Native_Call_BNP_Motors(input, buffer, buffer.Length, ref written);
        if (err == ERROR_BUFFER_OVERFLOW) {
          // The second call's return code is kept in err but is not compared with the sentinel
          // again. Only one regrow is attempted.
          buffer = new byte[written + 256];
          err = Native_Call_BNP_Motors(input, buffer, buffer.Length, ref written);
        }
        
        // The MemoryStream spans only the first written bytes, so the reader never sees the unused
        // tail of the buffer. If nothing was written, the output holds no parsed data and carries
        // the native return code in result. If bytes were written, err is not kept by this method,
        // and the output contains only what FromData reads.
        if (written > 0) {
          using (var stream = new MemoryStream(buffer, 0, written))
          {
            var reader = new BinaryReader(stream);
            result.FromData(reader);
          }
        } else {
          result.result = err;
        }
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_Motors");
        ex.Data.Add("in", input);
        throw ex;
      }

      return result;
    }

    /// <summary>
    /// Structure exchange with exception tagging, following the same steps as BNP_Alt.
    /// </summary>
    public BelraNex.BNP_Standard_Output BNP_Standard(BelraNex.BNP_Standard_Input input) {
      var result = new BelraNex.BNP_Standard_Output();
      try {
        Native_Call_BNP_Standard(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_Standard");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Same shape as BNP_Standard, using the BNP_Sup export and types.
    /// </summary>
    public BelraNex.BNP_Sup_Output BNP_Sup(BelraNex.BNP_Sup_Input input)
    {
      var result = new BelraNex.BNP_Sup_Output();
      try {
        Native_Call_BNP_Sup(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_Sup");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Structure exchange with the return code dropped. A raised exception is tagged and rethrown
    /// as in BNP_Alt.
    /// </summary>
    public BelraNex.BNP_TechData_Output BNP_TechData(BelraNex.BNP_TechData_Input input) {
      var result = new BelraNex.BNP_TechData_Output();
      try {
        Native_Call_BNP_TechData(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_TechData");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// A separate export from BNP_TechData with its own input and output types. The call and the
    /// tagging are identical.
    /// </summary>
    public BelraNex.BNP_TechDataS_Output BNP_TechDataS(BelraNex.BNP_TechDataS_Input input) {
      var result = new BelraNex.BNP_TechDataS_Output();
      try {
        Native_Call_BNP_TechDataS(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_TechDataS");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Fetches a variable-length array of ints through a structure instead of a byte buffer. The
    /// array is allocated with 64 entries, and numElements tells the export that capacity. After
    /// the call, numElements is taken as the count the export actually filled.
    /// </summary>
    public BelraNex.BNP_Voltage_Output BNP_Voltage(BelraNex.BNP_Voltage_Input input) {
      var result = new BelraNex.BNP_Voltage_Output();
      var numElements = 64;
      // Allocated before the call. The wrapper only ever shrinks this array, so 64 is the most
      // entries a caller can receive.
      result.o_TVoltAry = new int[numElements];      
      try {
        // numElements is passed by reference, so the export can overwrite it. The trimming below
        // depends on the value it leaves there.
        Native_Call_BNP_Voltage(input, result, ref numElements);
      } catch (Exception ex) {
        ex.Data.Add("func", "BNP_Voltage");
        ex.Data.Add("in", input);
        throw ex;
      }
      // Trims to the reported count by copying the leading entries. A count of 3 yields a
      // 3-element array holding entries 0 to 2, and a count of 0 yields an empty array. A count of
      // 64 or more leaves the 64-entry array unchanged. A negative count makes new int[] throw
      // OverflowException, and because this code is outside the try, that exception carries no
      // func or in tags.
      if (numElements < 64) {
        var result2 = new int[numElements];
        for (var i = 0; i < numElements; i++) {
          result2[i] = result.o_TVoltAry[i];
        }
        result.o_TVoltAry = result2;
      }
      return result;
    }

    /// <summary>
    /// The input is serialized with its own ToData into a memory stream, and the resulting bytes go
    /// to the export unchanged. The byte layout ToData writes is therefore exactly what the native
    /// side parses, and FromData must match the layout the export writes back. The first buffer is
    /// 8192 bytes and grows once on overflow.
    /// </summary>
    public BelraNex.CO2CALC_CO2BoosterDesign_Output CO2CALC_CO2BoosterDesign(BelraNex.CO2CALC_CO2BoosterDesign_Input input) {
      var result = new BelraNex.CO2CALC_CO2BoosterDesign_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      // Serialization happens before the try, so an exception thrown by ToData reaches the caller
      // without the func and in tags.
      input.ToData(writer);
      var data = memStream.ToArray();
      try {
        var buffer = new byte[8192];
        // written is set to the capacity before the call because the export reads outSize as the
        // room it has. On return the same variable holds the count the export reported.
        var written = buffer.Length;
        var err = Native_Call_CO2CALC_CO2BoosterDesign(data, data.Length, buffer, ref written);
        if (err == ERROR_BUFFER_OVERFLOW) {
          buffer = new byte[written + 256];
          // Reset to the padded length so the retry tells the export the full new capacity.
          // Example: a report of 9000 gives a 9256-byte buffer, and 9256 is passed in as outSize.
          written = buffer.Length;
          err = Native_Call_CO2CALC_CO2BoosterDesign(data, data.Length, buffer, ref written);
        }
        
        // Only the bytes reported as written are parsed. When nothing is written, the output keeps
        // no parsed data and records the return code in result.
        if (written > 0) {
          using (var stream = new MemoryStream(buffer, 0, written))
          {
            var reader = new BinaryReader(stream);
            result.FromData(reader);
          }
        } else {
          result.result = err;
        }
      } catch (Exception ex) {
        ex.Data.Add("func", "CO2CALC_CO2BoosterDesign");
        ex.Data.Add("in", input);
        throw ex;
      }

      return result;
    }

    /// <summary>
    /// Follows the same serialize, call, regrow and parse steps as CO2CALC_CO2BoosterDesign, with
    /// ToData also outside the try. It uses the CO2CALC_GustavLorentzen export and output type.
    /// </summary>
    public BelraNex.CO2CALC_GustavLorentzen_Output CO2CALC_GustavLorentzen(BelraNex.CO2CALC_GustavLorentzen_Input input) {
      var result = new BelraNex.CO2CALC_GustavLorentzen_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      try {
        var buffer = new byte[8192];
        var written = buffer.Length;
        var err = Native_Call_CO2CALC_GustavLorentzen(data, data.Length, buffer, ref written);
        if (err == ERROR_BUFFER_OVERFLOW) {
          buffer = new byte[written + 256];
          written = buffer.Length;
          err = Native_Call_CO2CALC_GustavLorentzen(data, data.Length, buffer, ref written);
        }
        
        if (written > 0) {
          using (var stream = new MemoryStream(buffer, 0, written))
          {
            var reader = new BinaryReader(stream);
            result.FromData(reader);
          }
        } else {
          result.result = err;
        }
      } catch (Exception ex) {
        ex.Data.Add("func", "CO2CALC_GustaveLorentzen");
        ex.Data.Add("in", input);
        throw ex;
      }

      return result;
    }

    /// <summary>
    /// Structure exchange with tagging. Unlike the two CO2 wrappers above, it sends no serialized
    /// bytes and does not regrow a buffer.
    /// </summary>
    public BelraNex.CO2CALC_Pressure2Temperature_Output CO2CALC_Pressure2Temperature(BelraNex.CO2CALC_Pressure2Temperature_Input input) {
      var result = new BelraNex.CO2CALC_Pressure2Temperature_Output();
      try {
        Native_Call_CO2CALC_Pressure2Temperature(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "CO2CALC_Pressure2Temperature");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Same structure-to-structure pattern with exception tagging, for the CS_Design export.
    /// </summary>
    public BelraNex.CS_Design_Output CS_Design(BelraNex.CS_Design_Input input) {
      var result = new BelraNex.CS_Design_Output();
      try {
        Native_Call_CS_Design(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "CS_Design");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Companion to CS_Design with its own types. The call and the tagging are identical.
    /// </summary>
    public BelraNex.CS_TechData_Output CS_TechData(BelraNex.CS_TechData_Input input) {
      var result = new BelraNex.CS_TechData_Output();
      try {
        Native_Call_CS_TechData(input, result);
      } catch (Exception ex) {
        ex.Data.Add("func", "CS_TechData");
        ex.Data.Add("in", input);
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Serializes the input and receives the output as a marshaled structure. There is no
    /// try/catch, so failures reach the caller untagged, and the native return code is discarded.
    /// </summary>
    public BelraNex.EFI_Design_Output EFI_Design(BelraNex.EFI_Design_Input input) {
      var result = new BelraNex.EFI_Design_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      Native_Call_EFI_Design(data, data.Length, result);
      return result;
    }

    /// <summary>
    /// Structure in, bytes out, with no try/catch, so exceptions from either native call or from
    /// FromData propagate without func or in data. The buffer starts at 4096 bytes. If the export
    /// asks for 6000, the retry uses 6256.
    /// </summary>
    public BelraNex.EFI_LimitRestriction_Output EFI_LimitRestriction(BelraNex.EFI_LimitRestriction_Input input) {
      var result = new BelraNex.EFI_LimitRestriction_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_EFI_LimitRestriction(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_EFI_LimitRestriction(input, buffer, ref written);
      }
      
      // Parses only the reported bytes. A zero count leaves the output unparsed and stores the
      // return code in result instead.
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// ESC_Design and every later structure-to-structure wrapper in this class have no try/catch.
    /// Their exceptions reach the caller untagged, and each discards the native return code.
    /// </summary>
    public BelraNex.ESC_Design_Output ESC_Design(BelraNex.ESC_Design_Input input) {
      var result = new BelraNex.ESC_Design_Output();
      Native_Call_ESC_Design(input, result);
      return result;
    }

    /// <summary>
    /// Same plain structure exchange as ESC_Design, against ESC_TechData.
    /// </summary>
    public BelraNex.ESC_TechData_Output ESC_TechData(BelraNex.ESC_TechData_Input input) {
      var result = new BelraNex.ESC_TechData_Output();
      Native_Call_ESC_TechData(input, result);
      return result;
    }

    /// <summary>
    /// Serialized input and a byte-buffer output with no exception tagging. ToData, both native
    /// calls and FromData all propagate their exceptions directly.
    /// </summary>
    public BelraNex.HeatRecovery_Design_Output HeatRecovery_Design(BelraNex.HeatRecovery_Design_Input input) {
      var result = new BelraNex.HeatRecovery_Design_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      
      // This wrapper starts with a larger first buffer of 12288 bytes. The overflow retry still
      // works as elsewhere: a report of 13000 gives a 13256-byte second buffer.
      var buffer = new byte[12288];
      var written = buffer.Length;
      var err = Native_Call_HeatRecovery_Design(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_HeatRecovery_Design(data, data.Length, buffer, ref written);
      }
      
      // With nothing written, the return code is the only result placed in the output.
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }

      return result;
    }

    /// <summary>
    /// Same structure-in, buffer-out handling as EFI_LimitRestriction: a 4096-byte start, one
    /// regrow, and FromData over the written bytes only.
    /// </summary>
    public BelraNex.HHK_CRSteps_Output HHK_CRSteps(BelraNex.HHK_CRSteps_Input input) {
      var result = new BelraNex.HHK_CRSteps_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_HHK_CRSteps(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_HHK_CRSteps(input, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Plain structure exchange. Its status, if any, must be read from the output fields because
    /// the return code is dropped.
    /// </summary>
    public BelraNex.HHK_Design_Output HHK_Design(BelraNex.HHK_Design_Input input) {
      var result = new BelraNex.HHK_Design_Output();
      Native_Call_HHK_Design(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against HHK_TechData, untagged.
    /// </summary>
    public BelraNex.HHK_TechData_Output HHK_TechData(BelraNex.HHK_TechData_Input input) {
      var result = new BelraNex.HHK_TechData_Output();
      Native_Call_HHK_TechData(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against HS_Design, untagged.
    /// </summary>
    public BelraNex.HS_Design_Output HS_Design(BelraNex.HS_Design_Input input) {
      var result = new BelraNex.HS_Design_Output();
      Native_Call_HS_Design(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against HS_TechData, untagged.
    /// </summary>
    public BelraNex.HS_TechData_Output HS_TechData(BelraNex.HS_TechData_Input input) {
      var result = new BelraNex.HS_TechData_Output();
      Native_Call_HS_TechData(input, result);
      return result;
    }

    /// <summary>
    /// Structure in, byte buffer out, with no tagging. The retry passes the padded capacity back
    /// through written.
    /// </summary>
    public BelraNex.LH_Design_Output LH_Design(BelraNex.LH_Design_Input input) {
      var result = new BelraNex.LH_Design_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_LH_Design(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_LH_Design(input, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Same buffer handling as LH_Design. Only the export and the output type differ.
    /// </summary>
    public BelraNex.LLSH_Design_Output LLSH_Design(BelraNex.LLSH_Design_Input input) {
      var result = new BelraNex.LLSH_Design_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_LLSH_Design(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_LLSH_Design(input, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Plain structure exchange, untagged, with the return code dropped.
    /// </summary>
    public BelraNex.LWV_CapacityCheck_Output LWV_CapacityCheck(BelraNex.LWV_CapacityCheck_Input input) {
      var result = new BelraNex.LWV_CapacityCheck_Output();
      Native_Call_LWV_CapacityCheck(input, result);
      return result;
    }

    /// <summary>
    /// Structure in, byte buffer out. The 4096-byte start grows once on ERROR_BUFFER_OVERFLOW, and
    /// only the reported bytes are parsed.
    /// </summary>
    public BelraNex.LWV_Design_Output LWV_Design(BelraNex.LWV_Design_Input input) {
      var result = new BelraNex.LWV_Design_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_LWV_Design(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_LWV_Design(input, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Plain structure exchange, the companion of LWV_CapacityCheck.
    /// </summary>
    public BelraNex.LWV_VolflowCheck_Output LWV_VolflowCheck(BelraNex.LWV_VolflowCheck_Input input) {
      var result = new BelraNex.LWV_VolflowCheck_Output();
      Native_Call_LWV_VolflowCheck(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against OHF_Design.
    /// </summary>
    public BelraNex.OHF_Design_Output OHF_Design(BelraNex.OHF_Design_Input input) {
      var result = new BelraNex.OHF_Design_Output();
      Native_Call_OHF_Design(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against OHK_Design.
    /// </summary>
    public BelraNex.OHK_Design_Output OHK_Design(BelraNex.OHK_Design_Input input) {
      var result = new BelraNex.OHK_Design_Output();
      Native_Call_OHK_Design(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against OS_Design.
    /// </summary>
    public BelraNex.OS_Design_Output OS_Design(BelraNex.OS_Design_Input input) {
      var result = new BelraNex.OS_Design_Output();
      Native_Call_OS_Design(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against OS_TechData.
    /// </summary>
    public BelraNex.OS_TechData_Output OS_TechData(BelraNex.OS_TechData_Input input) {
      var result = new BelraNex.OS_TechData_Output();
      Native_Call_OS_TechData(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against PACC_PCPDesign.
    /// </summary>
    public BelraNex.PACC_PCPDesign_Output PACC_PCPDesign(BelraNex.PACC_PCPDesign_Input input) {
      var result = new BelraNex.PACC_PCPDesign_Output();
      Native_Call_PACC_PCPDesign(input, result);
      return result;
    }

    /// <summary>
    /// Structure in, byte buffer out, with the same overflow retry and parsing rules as LH_Design.
    /// </summary>
    public BelraNex.RECEIV_Design_Output RECEIV_Design(BelraNex.RECEIV_Design_Input input) {
      var result = new BelraNex.RECEIV_Design_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_RECEIV_Design(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_RECEIV_Design(input, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Plain structure exchange against SACC_CPDesign.
    /// </summary>
    public BelraNex.SACC_CPDesign_Output SACC_CPDesign(BelraNex.SACC_CPDesign_Input input) {
      var result = new BelraNex.SACC_CPDesign_Output();
      Native_Call_SACC_CPDesign(input, result);
      return result;
    }

    /// <summary>
    /// Serialized input and buffer output with no try/catch. Whatever ToData writes is the exact
    /// payload the export receives, and FromData must read the layout the export returns.
    /// </summary>
    public BelraNex.SACC_OCADesign_Output SACC_OCADesign(BelraNex.SACC_OCADesign_Input input) {
      var result = new BelraNex.SACC_OCADesign_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      
      var buffer = new byte[4096];
      var written = buffer.Length;
      var err = Native_Call_SACC_OCADesign(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_SACC_OCADesign(data, data.Length, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }

      return result;
    }

    /// <summary>
    /// Identical handling to SACC_OCADesign for the OCW export: a 4096-byte start, one regrow, and
    /// parsing only when bytes were written.
    /// </summary>
    public BelraNex.SACC_OCWDesign_Output SACC_OCWDesign(BelraNex.SACC_OCWDesign_Input input) {
      var result = new BelraNex.SACC_OCWDesign_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      
      var buffer = new byte[4096];
      var written = buffer.Length;
      var err = Native_Call_SACC_OCWDesign(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_SACC_OCWDesign(data, data.Length, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }

      return result;
    }

    /// <summary>
    /// Serialized bytes in and a marshaled structure out, as in EFI_Design. There is no size
    /// exchange, no retry and no tagging.
    /// </summary>
    public BelraNex.SACC_OSDesign_Output SACC_OSDesign(BelraNex.SACC_OSDesign_Input input) {
      var result = new BelraNex.SACC_OSDesign_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      Native_Call_SACC_OSDesign(data, data.Length, result);
      return result;
    }

    /// <summary>
    /// Serialized input and buffer output. If the export reports a need of 5000 bytes, the buffer
    /// becomes 5256 and written is reset to 5256 for the second call.
    /// </summary>
    public BelraNex.SACP_GetTornevanDesignation_Output SACP_GetTornevanDesignation(BelraNex.SACP_GetTornevanDesignation_Input input) {
      var result = new BelraNex.SACP_GetTornevanDesignation_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      
      var buffer = new byte[4096];
      var written = buffer.Length;
      var err = Native_Call_SACP_GetTornevanDesignation(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_SACP_GetTornevanDesignation(data, data.Length, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }
      return result;
    }

    /// <summary>
    /// Same serialize, call, regrow and parse sequence as the other SACP byte wrappers, starting
    /// from 4096 bytes.
    /// </summary>
    public BelraNex.SACP_Design_Output SACP_Design(BelraNex.SACP_Design_Input input) {
      var result = new BelraNex.SACP_Design_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      
      var buffer = new byte[4096];
      var written = buffer.Length;
      var err = Native_Call_SACP_Design(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_SACP_Design(data, data.Length, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }

      return result;
    }

    public BelraNex.SACP_GetMotorList_Output SACP_GetMotorList(BelraNex.SACP_GetMotorList_Input input) {
      var result = new BelraNex.SACP_GetMotorList_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      
      // The first buffer is only 256 bytes, so larger replies take the overflow path. If the
      // export needs 700 bytes, the first call fails and the second runs with a 956-byte buffer.
      var buffer = new byte[256];
      var written = buffer.Length;
      var err = Native_Call_SACP_GetMotorList(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_SACP_GetMotorList(data, data.Length, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Plain structure exchange, untagged, with the return code dropped.
    /// </summary>
    public BelraNex.SACP_Catalogue_Output SACP_Catalogue(BelraNex.SACP_Catalogue_Input input) {
      var result = new BelraNex.SACP_Catalogue_Output();
      Native_Call_SACP_Catalogue(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against SACP_ShowCompressors.
    /// </summary>
    public BelraNex.SACP_ShowCompressors_Output SACP_ShowCompressors(BelraNex.SACP_ShowCompressors_Input input) {
      var result = new BelraNex.SACP_ShowCompressors_Output();
      Native_Call_SACP_ShowCompressors(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against SHK_Design.
    /// </summary>
    public BelraNex.SHK_Design_Output SHK_Design(BelraNex.SHK_Design_Input input) {
      var result = new BelraNex.SHK_Design_Output();
      Native_Call_SHK_Design(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against SHK_TechData.
    /// </summary>
    public BelraNex.SHK_TechData_Output SHK_TechData(BelraNex.SHK_TechData_Input input) {
      var result = new BelraNex.SHK_TechData_Output();
      Native_Call_SHK_TechData(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against TE_TempPress.
    /// </summary>
    public BelraNex.TE_TempPress_Output TE_TempPress(BelraNex.TE_TempPress_Input input) {
      var result = new BelraNex.TE_TempPress_Output();
      Native_Call_TE_TempPress(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against TE_TempRef.
    /// </summary>
    public BelraNex.TE_TempRef_Output TE_TempRef(BelraNex.TE_TempRef_Input input) {
      var result = new BelraNex.TE_TempRef_Output();
      Native_Call_TE_TempRef(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against WBCFG_BubbleTemp.
    /// </summary>
    public BelraNex.WBCFG_BubbleTemp_Output WBCFG_BubbleTemp(BelraNex.WBCFG_BubbleTemp_Input input) {
      var result = new BelraNex.WBCFG_BubbleTemp_Output();
      Native_Call_WBCFG_BubbleTemp(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against WBCFG_DewTemp.
    /// </summary>
    public BelraNex.WBCFG_DewTemp_Output WBCFG_DewTemp(BelraNex.WBCFG_DewTemp_Input input) {
      var result = new BelraNex.WBCFG_DewTemp_Output();
      Native_Call_WBCFG_DewTemp(input, result);
      return result;
    }

    /// <summary>
    /// Plain structure exchange against WBCFG_Interchange.
    /// </summary>
    public BelraNex.WBCFG_Interchange_Output WBCFG_Interchange(BelraNex.WBCFG_Interchange_Input input) {
      var result = new BelraNex.WBCFG_Interchange_Output();
      Native_Call_WBCFG_Interchange(input, result);
      return result;
    }

    /// <summary>
    /// Serialized input and buffer output. The native calls and FromData sit inside a try that tags
    /// exceptions, while ToData runs before it and stays untagged.
    /// </summary>
    public BelraNex.WBCFG_Package_Output WBCFG_Package(BelraNex.WBCFG_Package_Input input) {
      var result = new BelraNex.WBCFG_Package_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      try {
        var buffer = new byte[4096];
        var written = buffer.Length;
        var err = Native_Call_WBCFG_Package(data, data.Length, buffer, ref written);
        if (err == ERROR_BUFFER_OVERFLOW) {
          buffer = new byte[written + 256];
          written = buffer.Length;
          err = Native_Call_WBCFG_Package(data, data.Length, buffer, ref written);
        }
        
        if (written > 0) {
          using (var stream = new MemoryStream(buffer, 0, written))
          {
            var reader = new BinaryReader(stream);
            result.FromData(reader);
          }
        } else {
          // Reached only when the export wrote nothing. The return code is then the only
          // information the output carries.
          result.result = err;
        }

      } catch (Exception ex) {
        ex.Data.Add("func", "WBCFG_Package");
        ex.Data.Add("in", input);
        throw ex;
      }


      return result;
    }

    /// <summary>
    /// Same exchange as WBCFG_Package but without the try/catch, so no exception from this method
    /// carries func or in data.
    /// </summary>
    public BelraNex.WBCFG_ScrollComb_Output WBCFG_ScrollComb(BelraNex.WBCFG_ScrollComb_Input input) {
      var result = new BelraNex.WBCFG_ScrollComb_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      var buffer = new byte[4096];
      var written = buffer.Length;
      var err = Native_Call_WBCFG_ScrollComb(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_WBCFG_ScrollComb(data, data.Length, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }

      return result;
    }

    /// <summary>
    /// Structure in, byte buffer out. It starts at 4096 bytes, retries once with written + 256 on
    /// overflow, and parses only the written bytes.
    /// </summary>
    public BelraNex.WBPOLY_PolyCalc_Output WBPOLY_PolyCalc(BelraNex.WBPOLY_PolyCalc_Input input) {
      var result = new BelraNex.WBPOLY_PolyCalc_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_WBPOLY_PolyCalc(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_WBPOLY_PolyCalc(input, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Serialized input with the largest first buffer in the class, 16384 bytes. A reported need of
    /// 20000 bytes leads to a 20256-byte retry buffer.
    /// </summary>
    public BelraNex.WBSEER_SEERCoefficient_Output WBSEER_SEERCoefficient(BelraNex.WBSEER_SEERCoefficient_Input input) {
      var result = new BelraNex.WBSEER_SEERCoefficient_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      
      var buffer = new byte[16384];
      var written = buffer.Length;
      var err = Native_Call_WBSEER_SEERCoefficient(data, data.Length, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_WBSEER_SEERCoefficient(data, data.Length, buffer, ref written);
      }
      
      // Parsing is skipped when nothing was written, and the return code is stored in result
      // instead.
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Structure in, byte buffer out, with the same 4096-byte start and single regrow as
    /// WBPOLY_PolyCalc.
    /// </summary>
    public BelraNex.WBSEER_SEERConstants_Output WBSEER_SEERConstants(BelraNex.WBSEER_SEERConstants_Input input) {
      var result = new BelraNex.WBSEER_SEERConstants_Output();
      
      var buffer = new byte[4096];
      var written =  buffer.Length;
      var err = Native_Call_WBSEER_SEERConstants(input, buffer, ref written);
      if (err == ERROR_BUFFER_OVERFLOW) {
        buffer = new byte[written + 256];
        written = buffer.Length;
        err = Native_Call_WBSEER_SEERConstants(input, buffer, ref written);
      }
      
      if (written > 0) {
        using (var stream = new MemoryStream(buffer, 0, written))
        {
          var reader = new BinaryReader(stream);
          result.FromData(reader);
        }
      } else {
        result.result = err;
      }


      return result;
    }

    /// <summary>
    /// Serialized bytes in and a marshaled structure out, the third wrapper of this shape. The
    /// native return code is discarded, and no exception tagging is applied.
    /// </summary>
    public BelraNex.WBSEPR_SEPRCoefficient_Output WBSEPR_SEPRCoefficient(BelraNex.WBSEPR_SEPRCoefficient_Input input) {
      var result = new BelraNex.WBSEPR_SEPRCoefficient_Output();
      var memStream = new MemoryStream();
      var writer = new BinaryWriter(memStream);
      input.ToData(writer);
      var data = memStream.ToArray();
      Native_Call_WBSEPR_SEPRCoefficient(data, data.Length, result);
      return result;
    }
  }
}
