using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// This class holds the result of a compressor preselection
    /// </summary>
    public class AccResult
    {
        /// <summary>
        /// Calculation error code for the whole preselection. Unlike the per-row
        /// AccResultList.Error, this applies to every entry in ResList.
        /// </summary>
        private int error;
        /// <summary>
        /// Starts as an empty list, so reading ResList is safe until a caller assigns null through
        /// the setter.
        /// </summary>
        private List<AccResultList> resList = new List<AccResultList>();
        /// <summary>
        /// Bit masks, not plain numbers. Each set bit stands for one message, and GetHintTxt turns
        /// them into text.
        /// </summary>
        private int hint1, hint2;
        /// <summary>
        /// Filled only by GetHintTxt. Changing Hint1 or Hint2 afterwards does not refresh it until
        /// GetHintTxt is called again.
        /// </summary>
        private List<string> hintText = new List<string>();

        /// <summary>
        /// Get or set the calculation error
        /// </summary>
        public int Error
        {
            get { return error; }
            set { error = value; }
        }

        /// <summary>
        /// Get the calculation error text
        /// </summary>
        public string ErrorText { get; set; }

        /// <summary>
        /// Get or set the calculation hint code 1
        /// </summary>
        public int Hint1
        {
            get { return hint1; }
            set { hint1 = value; }
        }

        /// <summary>
        /// Get or set the calculation hint code 2
        /// </summary>
        public int Hint2
        {
            get { return hint2; }
            set { hint2 = value; }
        }

        /// <summary>
        /// Get or set the result list
        /// </summary>
        public List<AccResultList> ResList
        {
            get { return resList; }
            set { resList = value; }
        }

        /// <summary>
        /// Get or set the hints as plain text
        /// </summary>
        public List<string> HintText
        {
            get { return hintText; }
            set { hintText = value; }
        }

        /// <summary>
        /// Convert the hint codes into plain text
        /// </summary>
        /// <param name="lang">The used language for the help</param>
        public void GetHintTxt(enLanguage lang)
        {
            // Cleared first so repeated calls rebuild the list from the current codes instead of
            // appending duplicates.
            hintText.Clear();
            // Only positive codes are expanded. Zero and any negative value (bit 31 set) add no
            // text from Hint1.
            if (hint1 > 0) {
                // The mask walks 1, 2, 4, … up to bit 31. One more left shift pushes the bit out
                // of the int, making i zero and ending the loop after 32 passes. Texts are
                // therefore added in ascending bit order.
                for (int i = 1; i != 0; i <<= 1)
                    if ((hint1 & i) != 0) {
                        // The token key uses the bit value, not the bit index. For example, hint1
                        // = 5 gives "Mess_1" then "Mess_4", and bit 3 alone gives "Mess_8".
                        hintText.Add(DataBase.Token("Mess_" + i.ToString(), lang, null));
                    }
            }

            // Hint2 texts always follow all Hint1 texts. The separate "Mess2_" prefix keeps the
            // same bit in the two codes from mapping to the same token.
            if (hint2 > 0) {
                for (int i = 1; i != 0; i <<= 1)
                    if ((hint2 & i) != 0) {
                        // For example, hint2 = 6 adds "Mess2_2" then "Mess2_4".
                        hintText.Add(DataBase.Token("Mess2_" + i.ToString(), lang, null));
                    }
            }
        }
    }

    /// <summary>
    /// This class represents one compressor in a preselection result list
    /// </summary>
    public class AccResultList
    {
        /// <summary>
        /// The recommendation numbers default to 0 until set. A row with IsRecomm false can still
        /// carry them.
        /// </summary>
        private int recommOpPoint, recommComprNo, recommCRStepNo;
        /// <summary>
        /// These two start as empty strings. Other string members of this class are auto-properties
        /// and start as null, so callers must check those for null but not these.
        /// </summary>
        private string recommText = "", selectText = "";
        
        /// <summary>
        /// "AC" or "EJ" ejector
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// True if this should be the recommended compressor
        /// </summary>
        public bool IsRecomm { get; set; }

        /// <summary>
        /// The index of the requested operation point in this compressor
        /// </summary>
        public int OppointNo { get; set; }

        /// <summary>
        /// The index of this compressor
        /// </summary>
        public int ComprNo { get; set; }

        /// <summary>
        /// The title of the compressor
        /// </summary>
        public string ComprTitle { get; set; }

        /// <summary>
        /// The cylinder step number in export version 1..2, domestic version always -1 (not possible)
        /// </summary>
        public int CRStepNo { get; set; }

        /// <summary>
        /// The text of the recommendation
        /// </summary>
        public string RecommText
        {
            get { return recommText; }
            set { recommText = value; }
        }

        /// <summary>
        /// The operation point number of the recommended compressor
        /// </summary>
        public int RecommOpPoint
        {
            get { return recommOpPoint; }
            set { recommOpPoint = value; }
        }

        /// <summary>
        /// The recommended comrpessor number
        /// </summary>
        public int RecommComprNo
        {
            get { return recommComprNo; }
            set { recommComprNo = value; }
        }

        /// <summary>
        /// The recommended cylinder capacity step
        /// </summary>
        public int RecommCRStepNo
        {
            get { return recommCRStepNo; }
            set { recommCRStepNo = value; }
        }

        /// <summary>
        /// The selection text. If there are more than 1 different compressor uses, .Volume and .Charge texts are shuffled 
        /// and only this text remains with all different compressor uses. Check if it is required to add a tilde before the direct text.     
        /// </summary>
        public string SelectText
        {
            get { return selectText; }
            set { selectText = value; }
        }

        /// <summary>
        /// The operation envelope on the smaller temperature scale
        /// </summary>
        public string RailLower { get; set; }

        /// <summary>
        /// The operation envelope on the larger temperature scale
        /// </summary>
        public string RailUpper { get; set; }

        /// <summary>
        /// Not used
        /// </summary>
        public string PlateUpper { get; set; }

        /// <summary>
        /// One point of capacity as number 0..100
        /// </summary>
        public int Delivery { get; set; }

        /// <summary>
        /// The displacement in m^3/h
        /// </summary>
        public double Volume { get; set; }

        /// <summary>
        /// t_evp correction term for two-valve operation
        /// </summary>
        public double Charge { get; set; }

        /// <summary>
        /// Percentage of capacity compared to the best available compressor in this range 0..100
        /// </summary>
        public double Util { get; set; }

        /// <summary>
        /// The compressor and housing / type
        /// </summary>
        public string CpHouse { get; set; }

        /// <summary>
        /// One coupling possibility for this compressor
        /// </summary>
        public string Coupling { get; set; }

        /// <summary>
        /// The motor size
        /// </summary>
        public string MotorSize { get; set; }

        /// <summary>
        /// For tight coupling, the motor power
        /// </summary>
        public string MotorPerf { get; set; }

        /// <summary>
        /// For tight coupling, the shaft diameter
        /// </summary>
        public string ShaftDiameter { get; set; }

        /// <summary>
        /// For tight coupling, the shaft length
        /// </summary>
        public string ShaftLength { get; set; }

        /// <summary>
        /// The hub length
        /// </summary>
        public string HubLength { get; set; }

        /// <summary>
        /// The protection class
        /// </summary>
        public string ProtectClass { get; set; }

        /// <summary>
        /// The efficiency class
        /// </summary>
        public string EfficClass { get; set; }

        /// <summary>
        /// The flange size for motor installation
        /// </summary>
        public string FlangeDiameter { get; set; }

        /// <summary>
        /// Number of primary compressors (for parallel operation)
        /// </summary>
        public int AccCount { get; set; }

        /// <summary>
        /// Compressor type for parallel operation
        /// </summary>
        public string TypePrimary { get; set; }

        /// <summary>
        /// Number of secondary compressors (for parallel operation)
        /// </summary>
        public int AccCountSec { get; set; }

        /// <summary>
        /// Compressor type for parallel operation (in final export version pre-series, always empty)
        /// </summary>
        public string TypeSecund { get; set; }

        /// <summary>
        /// Primary refrigerant mass flow
        /// </summary>
        public string PrimaryMassFlow { get; set; }

        /// <summary>
        /// The same as .PrimaryMassFlow, but as double
        /// </summary>
        public double PMF { get; set; }

        /// <summary>
        /// CO2 / Only: Primary compressor Tevap usage
        /// </summary>
        public string PrimaryMassUsage { get; set; }

        /// <summary>
        /// The same as PrimaryMassUsage but as number 0..100
        /// </summary>
        public float PMFU { get; set; }

        /// <summary>
        /// Primary oil volume in liter (parallel operation)
        /// </summary>
        public string OilVolume { get; set; }

        /// <summary>
        /// The same as .OilVolume but as double
        /// </summary>
        public double OV { get; set; }

        /// <summary>
        /// The oil volume vs. maximum allowed oil volume usage 0..100
        /// </summary>
        public string OilVolUsage { get; set; }

        /// <summary>
        /// The same as .OilVolUsage but as number 0..100
        /// </summary>
        public float OVU { get; set; }

        /// <summary>
        /// Secondary refrigerant mass flow
        /// </summary>
        public string SecundMassFlow { get; set; }

        /// <summary>
        /// The same as .SecundMassFlow as double value
        /// </summary>
        public double SMF { get; set; }

        /// <summary>
        /// Secondary compressor usage (refer to Tevap) in percentage
        /// </summary>
        public string SecundMassUsage { get; set; }

        /// <summary>
        /// The same as .SecundMassUsage as 0..100 number
        /// </summary>
        public float SMFU { get; set; }

        /// <summary>
        /// Not used in this version
        /// </summary>
        public string OCCapa { get; set; }

        /// <summary>
        /// Oil charge level usage (original pack or bare compressor in .OilVolUsage)
        /// </summary>
        public string OCUsage { get; set; }

        /// <summary>
        /// Abe code red (ERR_xx*) or warning (WARN_xx) codes when whole request is relevant for this record
        /// </summary>
        public int Error { get; set; }

        /// <summary>
        /// The text to Error (mainly relevant when Error is not zero)
        /// </summary>
        public string ErrTxt { get; set; }

        /// <summary>
        /// Version Limits check: result Code, 
        /// 00 to 22 if a hard limit is exceeded, 
        /// when in addition a soft limit is exceeded, count up to +100 (=100+...), 
        /// after correction (e.g. shift down by frequency converter), count up to +1000 (=1000+...), 
        /// All limits OK is 22 :-), percentage of sidelimits applicable as structure, this empty for not applicable, use HtmlValueFormat.EnviromentLimitsPercentage() to format
        /// </summary>
        public string OCPass { get; set; }

        /// <summary>
        /// Version Limits check: test result tamb, see also OCPass
        /// </summary>
        public string OCTWO { get; set; }

        /// <summary>
        /// Version Limits check: test result Rel Volt, see also OCPass
        /// </summary>
        public string OCVI { get; set; }

        /// <summary>
        /// Version Limits check: test result pi, see also OCPass
        /// </summary>
        public string OCDP { get; set; }

        /// <summary>
        /// Heat pump limits check: result code 00..22, see also OCPass
        /// </summary>
        public string WV_Pass { get; set; }

        /// <summary>
        /// Heat pump limits check: test result Qc condit., see also OCPass
        /// </summary>
        public string WV_QC { get; set; }

        /// <summary>
        /// Heat pump limits check: test result Qwmax, see also OCPass
        /// </summary>
        public string WV_Qwmax { get; set; }

        /// <summary>
        /// Heat pump limits check: test result t_cond, see also OCPass
        /// </summary>
        public string WV_TCond { get; set; }

        /// <summary>
        /// Heat pump limits check: test result volume(min), see also OCPass
        /// </summary>
        public string WV_Volmin { get; set; }

        /// <summary>
        /// Heat pump limits check: test result volume(max), see also OCPass
        /// </summary>
        public string WV_Volmax { get; set; }

        /// <summary>
        /// Heat pump limits check: test result WI, see also OCPass
        /// </summary>
        public string WV_WI { get; set; }

        /// <summary>
        /// Heat pump limits check: test result DP, see also OCPass
        /// </summary>
        public string WV_DP { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result text pi, see OCPass
        /// </summary>
        public string EFI_P { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result text I, see OCPass
        /// </summary>
        public string EFI_I { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result max amperage, see OCPass
        /// </summary>
        public string EFI_IMax { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result min mass flow, see OCPass
        /// </summary>
        public string EFI_QMin { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result max mass flow, see OCPass
        /// </summary>
        public string EFI_QMax { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result min frequency, see OCPass
        /// </summary>
        public string EFI_FCFMin { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result max frequency, see OCPass
        /// </summary>
        public string EFI_FCFMax { get; set; }

        /// <summary>
        /// Electronic frequency converter check: result frequency, see OCPass
        /// </summary>
        public string EFI_CompFreq { get; set; }

        /// <summary>
        /// CO2 specific result info
        /// </summary>
        public enCO2Step Co2Step { get; set; } = enCO2Step.undefined;
    }
}
