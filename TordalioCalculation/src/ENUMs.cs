/*
 * Shared enumerations for result page modes, engine return codes, result matrix rows, HTML tags,
 * and input-form element, field, change and UI mode kinds.
 */
namespace Tordalio { 
    public enum DocuResultPageMode { 
        SingleCalculation = 0, TableCalculation = 1,
        /// <summary>
        /// Details and Table are aliases carrying the same values as SingleCalculation and
        /// TableCalculation, so either name compares equal to its partner.
        /// </summary>
        Details = SingleCalculation, Table = TableCalculation
    }

    /// <summary>Return codes of the engine's configuration calls (WBCFG_*).</summary>
    public enum enWBErrors { WB_OK = 0, ERR_BASE_FAIL = -999994, ERR_CND_TEBUB_FAIL = -999993 }

    /// <summary>Rows of the EER result matrix (header rows, then the rows GetResultMatrix adds in EER mode).</summary>
    public enum enResultMatrixRows { CompressorModelSeries = 3, COP = 7, NominalCapacity = 8, PowerConsumption = 10 }


    /// <summary>
    /// Values run from 0 to 18 in declaration order.
    /// </summary>
    enum HtmlTags { 
        html = 0, head = 1, title = 2, style = 3, body = 4, div = 5, h1 = 6, h2 = 7, p = 8, br = 9, b = 10, ul = 11, li = 12, a = 13, table = 14, td = 15, tr = 16, font = 17, strong = 18 
    }

    /// <summary>
    /// Values run from 0 to 30 without gaps, each given explicitly.
    /// </summary>
    public enum InputElementType {
        GroupBox = 0, LabelComboBox = 1, RadioEditLabel = 2, RadioComboBox = 3, NoneCheckBox = 4, LabelEditLabel = 5, ComboBoxEditLabel = 6, CheckBoxEditLabel = 7, LabelLabelSlider = 8, CheckBoxNone = 9, 
        LabelCheckBoxComboBox = 10, Label5 = 11, LabelEdit4Label = 12, LabelCheckBoxEditLabel = 13, TitleBar = 14, LabelEditEditLabel = 15, RadioEditEditLabel = 16, LabelComboBoxComboBox = 17, 
        RadioComboBoxComboBox = 18, CO2Header =19, RadioLabel = 20, RadioLabelSlider = 21, LabelSlider = 22, CheckBoxLabelSlider = 23, CheckBoxEditEditLabel = 24, LabelSliderSlider = 25, 
        LabelCheckBox3 = 26, LabelEditEditEditLabel = 27, OneOfMultipleChoice = 28, Label4 = 29,  LabelLabelEdit2 = 30
    }

    /// <summary>
    /// Values run from 0 to 6, with Disabled as the zero default.
    /// </summary>
    public enum InputFieldType { Disabled = 0, Label = 1, RadioButton = 2, CheckButton = 3, Number = 4, ComboBox = 5, Button = 6 }

    public enum LogicChangeType { InputDataChanged = 0, CompressorTypeChanged = 1 }

    /// <summary>
    /// This enum and the ones below each start at zero, so a default-initialized field takes the
    /// first member.
    /// </summary>
    public enum UIChainMode { Chained=0, Unchained=1 }

    public enum UIResetMode { Normal=0, Reset=1 }

    public enum UICircleInputType { CompressorSelection = 0, PowerSelection = 1 }

}
