/*
 * Holds the result objects that calculation queries hand back to a caller: a list of choices, one
 * editable number, or one checkbox. ListResult carries the state every list query shares: which
 * entry is preselected, error and warning codes with their texts, and whether the control is
 * shown. Each derived class adds a Data list of small entries that pair a display text with an
 * enum value or a number. The caller fills that list through Data.Add. GetGenericListResult.Add
 * also works out the preselected index while the list is built. EditResult, CheckResult and
 * GetCurrentsResult stand apart and do not derive from ListResult.
 */
using System;
using System.Collections.Generic;

namespace Tordalio {

	/// <summary>
	/// Base for every list result. A fresh instance reports no selection, no error and no warning,
	/// and is visible. Derived classes only add their own Data list, so these fields mean the same
	/// thing in every list type.
	/// </summary>
	public class ListResult {
		/// <summary>
		/// -1 means no entry is preselected. GetGenericListResult.Add sets this to a real index,
		/// and any caller can overwrite it through NewItemIndex.
		/// </summary>
		private int newitemindex = -1; // default val.
		private bool warningautochange = false;
		/// <summary>
		/// A code of 0 for an error or a warning is the "nothing to report" state that a fresh
		/// instance starts in. The matching texts start as empty strings, not null.
		/// </summary>
		private int errorcode = 0;
		private int warningcode = 0;
		private string errorText = "";
		private string warningText = "";
		private bool visible = true;


	public int NewItemIndex {
			get { return newitemindex; }
			set { newitemindex = value; }
		}
		public bool WarningAutoChange {
			get { return warningautochange; }
			set { warningautochange = value; }
		}
		public int ErrorCode {
			get { return errorcode; }
			set { errorcode = value; }
		}
		public string ErrorText {
			get { return errorText; }
			set { errorText = value; }
		}
		public int WarningCode {
			get { return warningcode; }
			set { warningcode = value; }
		}
		public string WarningText {
			get { return warningText;}
			set { warningText = value; }
		}
		public bool Visible {
			get { return visible; }
			set { visible = value; }
		}
	}

	/// <summary>
	/// A list result for any comparable value type T. The preselected index comes from comparing
	/// each added value with a reference value, so the caller never has to count entries by hand.
	/// </summary>
	public class GetGenericListResult<T> : ListResult where T : IComparable {
		private readonly List<ListItem> data = new List<ListItem>();

		public List<ListItem> Data {
			get { return data; }
		}

		/// <summary>
		/// Each item holds its display text, its value, and a flag that is passed through as given.
		/// Because this is a struct, reading Data[i] returns a copy. To change an item, build a new
		/// ListItem and assign it back by index.
		/// </summary>
		public struct ListItem {
			public string text;
			public bool localize;
			public T value;

			public ListItem(string t, bool localize, T v) {
				this.text = t;
				this.value = v;
				this.localize = localize;
			}
		}

		/// <summary>
		/// The index is taken before the item is added, so it points at the new item. For example,
		/// adding 10, 20 and 30 with refValue 20 gives NewItemIndex 1. If several values match, the
		/// last match wins. If none match, the index keeps its earlier value, -1 on a fresh
		/// instance. The value is called through CompareTo, so a null reference-type value throws.
		/// </summary>
		public void Add(string text, T value, T refValue, bool localize = true) {
			if (value.CompareTo(refValue) == 0) {
				NewItemIndex = data.Count;
			}
			data.Add(new ListItem(text, localize, value));
		}

	}

	/// <summary>
	/// The non-generic list results below share one pattern. Data is a getter-only list that starts
	/// empty, and each entry is a struct pairing a text with an enum or numeric value. None of them
	/// sets NewItemIndex, so the caller must choose the selection.
	/// </summary>
	public class GetMethodListResult : ListResult {
		private List<methoddata> data = new List<methoddata>();

		public List<methoddata> Data {
			get { return data; }
		}

		/// <summary>
		/// Struct entries are copied when read from the list. Setting a field on Data[i] directly
		/// does not compile, so replace the whole entry instead.
		/// </summary>
		public struct methoddata {
			public string text;
			public enMethod type;
		}
	}

	public class GetRefrigerantsListResult : ListResult {

		private List<refdata> data = new List<refdata>();

		public List<refdata> Data {
			get { return data; }
		}

		public struct refdata {
			public string text;
			public enRef type;
		}

	}

    public class GetBaseTempListResult : ListResult
    {

        private List<basetempdata> data = new List<basetempdata>();

        public List<basetempdata> Data
        {
            get { return data; }
        }

        public struct basetempdata
        {
            public string text;
            public enBaseTemp type;
        }

    }

    public class GetSeriesListResult : ListResult {

		private List<seriesdata> data = new List<seriesdata>();

		public List<seriesdata> Data {
			get { return data; }
		}

		public struct seriesdata {
			public string text;
			public enSeries type;
		}
	}

	public class GetCoolingMediumListResult : ListResult {

		private List<cmdata> data = new List<cmdata>();

		public List<cmdata> Data {
			get { return data; }
		}

		public struct cmdata {
			public string text;
			public enCoolMedium type;
		}

	}

	public class GetComprKindListResult : ListResult {
		private List<comprkinddata> data = new List<comprkinddata>();

		public List<comprkinddata> Data {
			get { return data; }
		}

		public struct comprkinddata {
			public string text;
			public enComprKind type;
		}

	}

	public class GetMotorSeriesListResult : ListResult {
		private List<msdata> data = new List<msdata>();

		public List<msdata> Data {
			get { return data; }
		}

		public struct msdata {
			public string text;
			public enMotorSeries type;
		}
	}

	public class GetComprListResult : ListResult {
		private List<comprdata> data = new List<comprdata>();

		public List<comprdata> Data {
			get { return data; }
		}

		/// <summary>
		/// Unlike the other entries, this is a class. Entries are shared by reference, which is why
		/// GetCircleComprListResult can reuse it and why a copy constructor exists.
		/// </summary>
		public class comprdata {
			public string text;
			public string type;
			public enSeries serie;
			public enComprKind comprkind;

			/// <summary>
			/// The defaults are empty strings with enSeries.Auto and enComprKind.Undefined, so a
			/// new entry never holds null text.
			/// </summary>
			public comprdata() {
				this.text = "";
				this.type = "";
				this.serie = enSeries.Auto;
				this.comprkind = enComprKind.Undefined;
			}
			/// <summary>
			/// Copies all four fields into a new object, so later changes to either object do not
			/// reach the other. A null argument throws.
			/// </summary>
			public comprdata(comprdata obj) {
				this.text = obj.text;
				this.type = obj.type;
				this.serie = obj.serie;
				this.comprkind = obj.comprkind;
			}
		}

	}

	/// <summary>
	/// Holds the maximum and selected compressor counts, per-slot flags for two circles, and the
	/// compressor types that can be chosen.
	/// </summary>
	public class GetCircleComprListResult : ListResult {
		private int maxCprCnt1;
		private int selCprCnt1;

		private int maxCprCnt2;
		private int selCprCnt2;

		private List<GetComprListResult.comprdata> availTypes1 = new List<GetComprListResult.comprdata>();
		private List<GetComprListResult.comprdata> availTypes2 = new List<GetComprListResult.comprdata>();

		public int MaxCprCnt1 {
			get { return maxCprCnt1; }
			set { maxCprCnt1 = value; }
		}
		public int SelCprCnt1 {
			get { return selCprCnt1; }
			set { selCprCnt1 = value; }
		}
		public int MaxCprCnt2 {
			get { return maxCprCnt2; }
			set { maxCprCnt2 = value; }
		}
		public int SelCprCnt2 {
			get { return selCprCnt2; }
			set { selCprCnt2 = value; }
		}

		/// <summary>
		/// Appends the given types to one shared list, whatever circle and compressor numbers are
		/// passed. Repeated calls add to the list without removing duplicates.
		/// </summary>
		public void SetAvailTypes(List<GetComprListResult.comprdata> types, int circleno, int comprno) {
			availTypes1.AddRange(types);
		}
		/// <summary>
		/// Returns the same list that SetAvailTypes fills, not a copy, so changes made by the
		/// caller show up in this object. The arguments do not change the result.
		/// </summary>
		public List<GetComprListResult.comprdata> GetAvailTypes(int circleno, int comprno) {
			return availTypes1;
		}

		public bool InclCREnabled1 { get; set; }
		public bool InclCREnabled2 { get; set; }

		public bool PartEnabled1 { get; set; }
		public bool PartEnabled2 { get; set; }
	}

	/// <summary>
	/// A grid of operating points with up to four columns. It holds a maximum and a selected row
	/// count, per-column Min and Max values, four header strings hdln1 to hdln4, and one oplistdata
	/// per row.
	/// </summary>
	public class GetOpPointsMatrixResult : ListResult {
		private int maxOpCnt;
		private int selOpCnt;

		private List<oplistdata> data = new List<oplistdata>();

		public int MaxOpCnt {
			get { return maxOpCnt; }
			set { maxOpCnt = value; }
		}

		public double Min1 { get; set; }
		public double Min2 { get; set; }
		public double Min3 { get; set; }
		public double Min4 { get; set; }

		public double Max1 { get; set; }
		public double Max2 { get; set; }
		public double Max3 { get; set; }
		public double Max4 { get; set; }



		public int SelOpCnt {
			get { return selOpCnt; }
			set { selOpCnt = value; }
		}

		/// <summary>
		/// Unlike the other Data properties, this one has a setter, so a caller can swap in a whole
		/// list. Anyone holding the old list reference then sees stale data.
		/// </summary>
		public List<oplistdata> Data {
			get { return data; }
			set { data = value; }
		}

		/// <summary>
		/// Columns 1 to 4 each get their own visible flag, enabled flag and value, so a row can
		/// hide or lock cells one by one. All fields start false or 0.
		/// </summary>
		public struct oplistdata {
			public bool visible1;
			public bool visible2;
			public bool visible3;
			public bool visible4;

			public bool enabled1;
			public bool enabled2;
			public bool enabled3;
			public bool enabled4;

			public double value1;
			public double value2;
			public double value3;
			public double value4;
		}

		public string hdln1 { get; set; }
		public string hdln2 { get; set; }
		public string hdln3 { get; set; }
		public string hdln4 { get; set; }
	}

	public class GetPassCountListResult : ListResult {
		private List<pcdata> data = new List<pcdata>();

		public List<pcdata> Data {
			get { return data; }
		}

		public struct pcdata {
			public string text;
			public int value;
		}

	}

	public class GetCondTempCapModeListResult : ListResult {
		private List<listdata> data = new List<listdata>();

		public List<listdata> Data {
			get { return data; }
		}

		public struct listdata {
			public string text;
			public enCondTempCapMode type;
		}

	}

	public class GetWaterOutTempVolModeListResult : ListResult {
		private List<listdata> data = new List<listdata>();

		public List<listdata> Data {
			get { return data; }
		}

		public struct listdata {
			public string text;
			public enWaterOutTempVolMode type;
		}

	}


	public class GetLiqTempListModeResult : ListResult {
		private List<liqtempdata> data = new List<liqtempdata>();

		public List<liqtempdata> Data {
			get { return data; }
		}

		public struct liqtempdata {
			public string text;
			public enLiqTempMode type;
		}
	}

	public class GetLiqTempSubcListModeResult : ListResult {
		private List<ltscdata> data = new List<ltscdata>();

		public List<ltscdata> Data {
			get { return data; }
		}

		public struct ltscdata {
			public string text;
			public enLiqTempSubcMode type;
		}
	}





	public class GetTempDiffCondModeListResult : ListResult {
		private List<listdata> data = new List<listdata>();

		public List<listdata> Data {
			get { return data; }
		}

		public struct listdata {
			public string text;
			public enTempDiffCondMode type;
		}

	}

	public class GetSucTempModeListResult : ListResult {
		private List<suctempdata> data = new List<suctempdata>();

		public List<suctempdata> Data {
			get { return data; }
		}

		public struct suctempdata {
			public string text;
			public enSucTempMode type;
		}

	}

	public class GetOpModeListResult : ListResult {
		private List<opmodedata> data = new List<opmodedata>();

		public List<opmodedata> Data {
			get { return data; }
		}

		public struct opmodedata {
			public string text;
			public enOpMode type;
		}

	}

	public class GetPowerCtrlTypeListResult : ListResult {
		private List<pwrctrltpdata> data = new List<pwrctrltpdata>();

		public List<pwrctrltpdata> Data {
			get { return data; }
		}

		public struct pwrctrltpdata {
			public string text;
			public enPowCtrlType type;
		}

	}

	public class GetPowerFreqListResult : ListResult {
		private List<freqdata> data = new List<freqdata>();

		public List<freqdata> Data {
			get { return data; }
		}

		public struct freqdata {
			public string text;
			public enPowerFrequence type;
		}

	}

	public class GetComprRpmListResult : ListResult {
		private List<rpmdata> data = new List<rpmdata>();

		public List<rpmdata> Data {
			get { return data; }
		}

		public struct rpmdata {
			public string text;
			public float rpm;
		}

	}

	public class GetMotorRpmListResult : ListResult {
		private List<rpmdata> data = new List<rpmdata>();

		public List<rpmdata> Data {
			get { return data; }
		}

		public struct rpmdata {
			public string text;
			public float rpm;
		}
	}

	public class GetDriveTypeListResult : ListResult {
		private List<drivedata> data = new List<drivedata>();

		public List<drivedata> Data {
			get { return data; }
		}

		/// <summary>
		/// Besides the enum, each drive entry carries a diameter as a whole number.
		/// </summary>
		public struct drivedata {
			public string text;
			public enDriveType type;
			public int diameter;
		}

	}

	public class GetMotorListResult : ListResult {
		private List<motdata> data = new List<motdata>();

		public List<motdata> Data {
			get { return data; }
		}

		/// <summary>
		/// Each motor entry carries a numeric motorid and a voltage along with its winding design
		/// and text.
		/// </summary>
		public struct motdata {
			public string text;
			public int motorid;
			public enMotorWindingType design;
			public int voltage;
		}

	}

	public class GetSubcMethodListResult : ListResult {
		private List<subcmethoddata> data = new List<subcmethoddata>();

		public List<subcmethoddata> Data {
			get { return data; }
		}

		public struct subcmethoddata {
			public string text;
			public enSubcMethod type;
		}

	}

	public class GetCalcMethodListResult : ListResult {
		private List<calcmethoddata> data = new List<calcmethoddata>();

		public List<calcmethoddata> Data {
			get { return data; }
		}

		public struct calcmethoddata {
			public string text;
			public enCalcMethod type;
		}

	}

	public class GetUsageTypeListResult : ListResult {
		private List<usagetypedata> data = new List<usagetypedata>();

		public List<usagetypedata> Data {
			get { return data; }
		}

		public struct usagetypedata {
			public string text;
			public enUsageType type;
		}
	
	}

	public class GetCoolingMethodListResult : ListResult {
		private List<coolingmethoddata> data = new List<coolingmethoddata>();

		public List<coolingmethoddata> Data {
			get { return data; }
		}

		public struct coolingmethoddata {
			public string text;
			public enAdditionalCooling type;
		}
	}

	/// <summary>
	/// Each oil-cooling choice carries a value with its own bounds and an enabled flag. autoText
	/// and unitText are public fields that start as null, unlike the empty-string defaults in
	/// ListResult.
	/// </summary>
	public class GetExternalOilCoolingMethodListResult : ListResult {
		/// <summary>
		/// readonly fixes only the reference: entries can still be added or removed, but the list
		/// cannot be replaced.
		/// </summary>
		public readonly List<coolingmethoddata> Data = new List<coolingmethoddata>();

		public string autoText;
		public string unitText;

		public struct coolingmethoddata {
			public string text;
			public enExternalOilCooling type;
			public double value;
			public double lowLimit;
			public double highLimit;
			public bool enabled;
		}
	}

	public class GetCapacityRegulationListResult : ListResult {
		private List<capregdata> data = new List<capregdata>();
		public List<capregdata> Data {
			get { return data; }
		}

		public struct capregdata {
			public string text;
			public float value;
		}

	}

	public class GetListOfMyProjectsResult : ListResult {
		private List<datastruct> data = new List<datastruct>();
		public List<datastruct> Data {
			get { return data; }
		}
		/// <summary>
		/// chgdate is a DateTime struct, so an entry left unset holds default(DateTime), not null.
		/// </summary>
		public struct datastruct {
			public string text;
			public DateTime chgdate;
			public int value;
		}
	}

	public class GetUnitConversionListResult : ListResult {
		private List<listdata> data = new List<listdata>();
		public List<listdata> Data {
			get { return data; }
		}

		public struct listdata {
			public string text;
			public enUnitConversion type;
		}
	}

    /// <summary>
    /// Result for a single numeric input: the value with its lower and upper bounds, a label and
    /// unit, whether it can be edited, and error details. Value is stored exactly as set and is not
    /// clamped to Min and Max.
    /// </summary>
    public class EditResult {
		/// <summary>
		/// The parameterless constructor keeps the default range of -200 to 200. The two-argument
		/// constructor replaces both bounds and does not check that min is at most max.
		/// </summary>
		private double min = -200;
		private double max = 200;
		private double value;

		private bool enabled = true;

		private bool warningautochange = false;
		private int errorcode = 0;

		private string text = "";
		private string unit = "";

		private string errormessage = "";

		public EditResult() { }

		public EditResult(double min, double max) {
			Min = min;
			Max = max;
		}

		public string Text {
			get { return text; }
			set { text = value; }
		}
		public string Unit {
			get { return unit; }
			set { unit = value; }
		}
		public double Value {
			get { return value; }
			set { this.value = value; }
		}
		public double Min {
			get { return min; }
			set { min = value; }
		}
		public double Max {
			get { return max; }
			set { max = value; }
		}
		public bool Enabled {
			get { return enabled; }
			set { enabled = value; }
		}
		public bool WarningAutoChange {
			get { return warningautochange; }
			set { warningautochange = value; }
		}
		public int ErrorCode {
			get { return errorcode; }
			set { errorcode = value; }
		}
		public string ErrorMessage {
			get { return errormessage; }
			set { errormessage = value; }
		}
	}

	/// <summary>
	/// Result for a single on/off setting. A fresh instance is unchecked, enabled, visible and
	/// error-free, with an empty message.
	/// </summary>
	public class CheckResult {
		private bool value;
		private bool enabled = true;
		private bool visible = true;

		private bool warningautochange = false;
		private int errorcode = 0;

		private string errormessage = "";

		public CheckResult() { }

		public bool Value {
			get { return value; }
			set { this.value = value; }
		}
		public bool Enabled {
			get { return enabled; }
			set { enabled = value; }
		}
		public bool Visible {
			get { return visible; }
			set { visible = value; }
		}
		public bool WarningAutoChange {
			get { return warningautochange; }
			set { warningautochange = value; }
		}
		public int ErrorCode {
			get { return errorcode; }
			set { errorcode = value; }
		}
		public string ErrorMessage {
			get { return errormessage; }
			set { errormessage = value; }
		}
	}

	public class GetPowerVoltagesListResult : ListResult {
		private List<netdata> data = new List<netdata>();
		public List<netdata> Data {
			get { return data; }
		}
		/// <summary>
		/// Each entry pairs a text with a numeric netid.
		/// </summary>
		public struct netdata {
			public string text;
			public int netid;
		}
	}

	/// <summary>
	/// Holds current-related figures as preformatted strings rather than numbers. It is not a
	/// ListResult, so it carries no error, warning or visibility state.
	/// </summary>
	public class GetCurrentsResult {
		/// <summary>
		/// Every field starts as string.Empty, so readers need not check for null unless a caller
		/// assigns null through a setter.
		/// </summary>
		private string voltRange = string.Empty;
		private string startCurr = string.Empty;
		private string workCurr = string.Empty;
		private string windRel = string.Empty;
		private string maxContCurr = string.Empty;
		private string rLA14 = string.Empty;
		private string rLA15 = string.Empty;

		public string VoltRange {
			get { return voltRange; }
			set { voltRange = value; }
		}
		public string StartCurr {
			get { return startCurr; }
			set { startCurr = value; }
		}
		public string WorkCurr {
			get { return workCurr; }
			set { workCurr = value; }
		}
		public string WindRel {
			get { return windRel; }
			set { windRel = value; }
		}
		public string MaxContCurr {
			get { return maxContCurr; }
			set { maxContCurr = value; }
		}
		public string RLA14 {
			get { return rLA14; }
			set { rLA14 = value; }
		}
		public string RLA15 {
			get { return rLA15; }
			set { rLA15 = value; }
		}
	}



	/// <summary>Result of CalculationBase.GetDoc: the common list result fields.</summary>
	public class GetDocResult : ListResult {
	}
}
