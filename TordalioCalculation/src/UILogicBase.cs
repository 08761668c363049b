using System;
using System.Collections.Generic;
using Tordalio.UI;

namespace Tordalio
{
    /// <summary>
    /// Input logic of a module: builds the rows of the input panel (InputElements), fills them from the calculation,
    /// writes user changes into the input data and updates the dependent rows along the module's Update_/ChainUpdate_ chain.
    /// Update_X(chain, ...) fills row X and, when chained, calls ChainUpdate_X, which a module overrides with the next Update_;
    /// a ChainUpdate_ that a module does not override restarts the module's chain (ChainUpdate_First).
    /// </summary>
    public partial class UILogicBase
    {
        /// <summary>
        /// Element ids of the rows (groups included); compressor lists of circle c use 100*(c+1)+n, op point lines 500+n.
        /// </summary>
        public enum InputID
        {
            Refrigerant = 1, Series = 2, Method = 3, Group1 = 4, Capacity = 5, ComprType = 6, BaseTemp = 7, Group2 = 8,
            CalcMethod = 9, UsageType = 10, ComprKind = 11, IncOldTypes = 12, Temp0 = 13, Group3 = 14, TempCond = 15,
            PowerFrequence = 16, MotorVoltage = 17, MotorFrequence = 18, TempAmbient = 19, Economizer = 20,
            CircleComprList1 = 21, CircleComprList2 = 22, TempSuction = 23, TempUsefulSuperheat = 24, TempDiffCond = 25,
            AdditionalCooling = 26, TempMaxDischarge = 27, ExternalCooling = 28, ExternalOilCooling = 29, CapacityRegulation = 30,
            SlidingPowerControl = 31, ExpandedLimits = 32, OpMode = 33, SubcMethod = 34, LiquidSubCooler = 35, TempLiquidSubc = 36,
            Group4 = 37, ComprRPM = 38, ComprRPM2 = 39, MotorRPM = 40, DriveType = 41, CoolingMedium = 42, WaterConc = 43,
            PassCount = 44, CondTempCap = 45, WaterInTemp = 46, WaterOutTempVol = 47, TempLiquid = 48, Fouling = 49,
            UsesFrequencyConverter = 50, Group5 = 51, PowerControlNone = 53, PowerControlVaripack = 54, PowerControlCR2 = 55,
            PowerControlStepped = 56, CompressorCountSelection = 57, ModelSelection = 58,
            System = 60, SelectCO2Capa = 61, OpModeHead = 62, SeriesMA = 63, OpModeMA = 64, UseVFDMA = 65, CapacityMA = 66,
            ComprCountCBox = 67, EvapTempMain = 68, SelectComprType = 69, CondTempMain = 70, EvapTempSuphMain = 71,
            EvapTempSuphAHM = 72, HighPressState = 73, TempGasCooler = 74, SubcoolingTemp = 75, MiddlePressure = 76,
            Co2SideloadGroup = 77, Co2SideloadCapa = 78, Co2SideloadUsefOverheat = 79, IwtTkStufeMain = 80, Desuperheater = 81,
            IHXCO2Label = 82, IHXParallelCO2Label = 83, ExtFU = 84, HR_Label = 85, Co2HeatFluidInletTemperature = 86,
            Co2HeatFluidOutletTemperature = 87, Co2HeatRecoveryCapacity = 88, Co2SpecificHeatCapacityOfHeatFluid = 89,
            Co2MinPinchPoint = 90, OpPointsMatrixCount = 120, OpPointsMatrix = 121,
        }

        /// <summary>
        /// Ids of the group rows (the same numbers as InputID.Group1..Group5).
        /// </summary>
        public enum InputText
        {
            Input_ComprSelection = InputID.Group1, Input_ConditionPoint = InputID.Group2, Input_EvapCond = InputID.Group3,
            Input_Drive = InputID.Group4, Input_PowerSupply = InputID.Group5,
        }

        private const   int     CircleCountSlot     = 50;   // circle c: count box 100*(c+1)+50
        private const   int     MaxCircleCompr      = 10;
        private const   int     OpPointLineId       = 500;
        private const   int     MaxOpPointLines     = 10;

        private readonly CalculationBase    calculation;
        private readonly List<InputElement> inputElements   = new List<InputElement>();
        private readonly Dictionary<int, Action<UIChainMode, UIResetMode>> updaters = new Dictionary<int, Action<UIChainMode, UIResetMode>>();
        private int     dataUpdateDepth;
        private bool    compressorChangePending;
        private bool    limitSetpointChangePending;

        /// <summary>Raised before the logic writes input data (first of nested changes).</summary>
        public event EventHandler                   LogicChangeBeginEvent;
        /// <summary>Raised after the logic has written input data and updated the rows.</summary>
        public event EventHandler<LogicChangeData>  LogicChangeEvent;

        public UILogicBase(CalculationBase calc)
        {
            calculation = calc;
        }

        public CalculationBase      Calculation     { get { return calculation; } }
        public CalculationInput     InputData       { get { return calculation.Input; } }
        public List<InputElement>   InputElements   { get { return inputElements; } }

        /// <summary>While set (loading a project) a new compressor type does not reset the dependent selections.</summary>
        public bool                 SuppressCompressorChangeEvent { get; set; }

        /// <summary>True while a shown row holds a number outside its limits: the calculation must not start.</summary>
        public bool                 ValidationFailed
        {
            get
            {
                foreach (InputElement el in inputElements)
                    if (el != null && el.HasInvalidInput)
                        return true;
                return false;
            }
        }

        public InputElement FindElement(int elementId)
        {
            return inputElements.Find(el => el != null && el.ElementId == elementId);
        }

        public InputElement FindElement(InputID elementId)
        {
            return FindElement((int)elementId);
        }

        /// <summary>Fills all rows from the calculation (reset: with the module's defaults).</summary>
        public void UpdateAll(bool reset)
        {
            BeginDataUpdate(false, false);
            try
            {
                InternalUpdateAll(reset);
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>A row of a UiInputField has changed its data: update the rows.</summary>
        public virtual void UiInputFieldChanged(int inputID)
        {
            BeginDataUpdate(false, false);
            try
            {
                ChainUpdate_First(UIChainMode.Chained, UIResetMode.Normal);
            }
            finally
            {
                EndDataUpdate();
            }
        }

        public void UiInputFieldChanged(InputId inputID)
        {
            UiInputFieldChanged((int)inputID);
        }

        /// <summary>Fills every row through its own update, in panel order (modules start their chain instead).</summary>
        protected virtual void InternalUpdateAll(bool reset = false)
        {
            UIResetMode mode = reset ? UIResetMode.Reset : UIResetMode.Normal;
            foreach (InputElement el in inputElements.ToArray())
            {
                Action<UIChainMode, UIResetMode> update;
                if (el != null && updaters.TryGetValue(el.ElementId, out update))
                    update(UIChainMode.Unchained, mode);
            }
        }

        /// <summary>Start of the module's chain; without a chain all rows are filled.</summary>
        protected virtual void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
        {
            InternalUpdateAll(reset == UIResetMode.Reset);
        }

        protected void BeginDataUpdate(bool compressorChanged, bool limitSetpointChanged)
        {
            if (dataUpdateDepth++ == 0 && LogicChangeBeginEvent != null)
                LogicChangeBeginEvent(this, EventArgs.Empty);
            compressorChangePending |= compressorChanged;
            limitSetpointChangePending |= limitSetpointChanged;
        }

        protected void EndDataUpdate()
        {
            if (--dataUpdateDepth > 0)
                return;
            dataUpdateDepth = 0;
            LogicChangeType type = compressorChangePending ? LogicChangeType.CompressorTypeChanged : LogicChangeType.InputDataChanged;
            bool lspc = limitSetpointChangePending;
            compressorChangePending = limitSetpointChangePending = false;
            FireLogicChangeEvent(type, lspc);
        }

        protected void FireLogicChangeEvent(LogicChangeType type, bool limitSetpointChanged)
        {
            if (LogicChangeEvent != null)
                LogicChangeEvent(this, new LogicChangeData(type, limitSetpointChanged));
        }

        /// <summary>The selected compressor type has changed (not called while SuppressCompressorChangeEvent is set).</summary>
        protected virtual void CompressorChanged()
        {
            if (dataUpdateDepth > 0)
                compressorChangePending = true;
            else
                FireLogicChangeEvent(LogicChangeType.CompressorTypeChanged, false);
        }

        /// <summary>Writes a user change: sets the data, then runs the chain after the row.</summary>
        protected void ApplyChange(Action setData, Action<UIChainMode, UIResetMode> chainUpdate)
        {
            BeginDataUpdate(false, false);
            try
            {
                setData();
                chainUpdate(UIChainMode.Chained, UIResetMode.Normal);
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>Adds a row and registers its change handler and its update.</summary>
        protected InputElement AddElement(int id, InputElementType type, EventHandler<InputChangeEventArgs> change,
                                          Action<UIChainMode, UIResetMode, InputElement> update, params InputField[] fields)
        {
            InputElement el = new InputElement(id, type, true, fields);
            if (change != null)
                el.ChangeEvent += change;
            if (update != null)
                updaters[id] = (c, r) => update(c, r, null);
            inputElements.Add(el);
            return el;
        }

        protected InputButton InfoButton(UILogicButtonAction action)
        {
            InputButton b = new InputButton(Calculation.Options, "?", false);
            b.ButtonType = UILogicButtonType.InfoButton;
            b.ButtonAction = action;
            return b;
        }

        protected InputLabel Label(string token, bool localize = true)
        {
            return new InputLabel(Calculation.Options, token, localize, true);
        }

        /// <summary>Label and combobox row.</summary>
        protected InputElement AddComboRow(InputID id, string token, EventHandler<InputChangeEventArgs> change,
                                           Action<UIChainMode, UIResetMode, InputElement> update)
        {
            return AddElement((int)id, InputElementType.LabelComboBox, change, update,
                Label(token), new InputComboBox(Calculation.Options, null, true));
        }

        /// <summary>Label, number and unit row.</summary>
        protected InputElement AddEditRow(InputID id, string token, EventHandler<InputChangeEventArgs> change,
                                          Action<UIChainMode, UIResetMode, InputElement> update)
        {
            return AddElement((int)id, InputElementType.LabelEditLabel, change, update,
                Label(token), new InputNumber(Calculation.Options, 0, true), Label("", false));
        }

        /// <summary>Mode combobox, number and unit row.</summary>
        protected InputElement AddModeEditRow(InputID id, EventHandler<InputChangeEventArgs> change,
                                              Action<UIChainMode, UIResetMode, InputElement> update)
        {
            return AddElement((int)id, InputElementType.ComboBoxEditLabel, change, update,
                new InputComboBox(Calculation.Options, null, true), new InputNumber(Calculation.Options, 0, true), Label("", false));
        }

        /// <summary>Check button row.</summary>
        protected InputElement AddCheckRow(InputID id, string token, EventHandler<InputChangeEventArgs> change,
                                           Action<UIChainMode, UIResetMode, InputElement> update)
        {
            return AddElement((int)id, InputElementType.CheckBoxNone, change, update,
                new InputCheckButton(Calculation.Options, token, true, false, true));
        }

        /// <summary>Fills a combobox and returns the selected value (null if the list is empty); logs a list error.</summary>
        protected object FillComboBox(InputElement el, int field, ListResult res, List<ComboBoxElement> items, string source)
        {
            if (res.ErrorCode != 0)
                GlobalOptions.WriteLog("UILogicBase", "Error in " + source + "()", res.ErrorText, InputData.ModulID.ToString());
            int sel = res.NewItemIndex;
            if (sel < 0 || sel >= items.Count)
                sel = items.Count > 0 ? 0 : -1;
            InputComboBox box = el.Fields[field] as InputComboBox;
            if (box != null)
                box.UpdateComboBox(items.ToArray(), sel);
            return sel >= 0 ? items[sel].value : null;
        }

        protected ComboBoxElement Item(string text, object value, bool localize = false)
        {
            return new ComboBoxElement(Calculation.Options, text, localize, value);
        }

        /// <summary>Sets limits, value, auto text and unit of a number field (and the unit label, if unitField >= 0).</summary>
        protected void UpdateEditField(EditResult res, InputElement el, int field, int unitField)
        {
            InputNumber n = el.Fields[field] as InputNumber;
            if (n != null)
            {
                n.SetLimits(res.Min, res.Max);
                n.AutoText = res.Text;
                n.Unit = res.Unit;
                n.Value = res.Value;
                n.Enabled = res.Enabled;
            }
            if (unitField >= 0 && unitField < el.Fields.Length && el.Fields[unitField] is InputLabel)
                ((InputLabel)el.Fields[unitField]).UpdateText(res.Unit, false);
        }

        protected static bool IsValue<T>(InputChangeEventArgs e, int field)
        {
            return e.fieldIndex == field && e.value is T;
        }

        /// <summary>Operating mode that the economizer check switches on (the module's economizer mode).</summary>
        protected virtual enOpMode EconomizerOpMode
        {
            get { return enOpMode.VI; }
        }

        /// <summary>Capacity control type that a power control row selects.</summary>
        protected virtual enPowCtrlType PowerControlType(InputID row)
        {
            switch (row)
            {
                case InputID.PowerControlCR2: return enPowCtrlType.CRStepless;
                case InputID.PowerControlVaripack: return enPowCtrlType.FIInternal;
                case InputID.PowerControlStepped: return enPowCtrlType.CRSteps;
                default: return enPowCtrlType.None;
            }
        }
    }
}
