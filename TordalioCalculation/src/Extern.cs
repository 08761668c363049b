/*
 * Holds plain data carriers for a lot sheet, a reusable XML reader base class and the input logic
 * for one calculation screen. The lot sheet holds two SeprData results, and each of those holds
 * five OpPoint rows, all as display strings. SmartXmlReader<T> walks a stream and keeps a stack of
 * integers, one per open element, taken from the enum values that a subclass maps to element
 * names. It then calls the handlers registered for that exact path on element start, attribute,
 * text and end. UILogicTORNEVAN builds its input fields in a fixed order and refreshes them from
 * the changed field onward. Its ChainUpdate overrides pass each update step on to the next, ending
 * in a visibility refresh.
 */
using Tordalio.UI;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Tordalio
{
    /// <summary>
    /// Every value is kept as ready-formatted text, units included, so nothing is parsed or
    /// converted here.
    /// </summary>
    public class LotSheetData
    {
        public string Title { get; set; }
        public string Model { get; set; }
        public string Refrigerant { get; set; }
        public string CapacityControl { get; set; }
        public string Cd { get; set; }
        public string Taupunkt { get; set; }
        public string SauggasTemp { get; set; }
        public string NetPower { get; set; }
        public bool lower5kW { get; set; }

        public enSeries series { get; set; }

        /// <summary>
        /// The array reference is fixed at two slots, but both slots start as null until a caller
        /// stores a SeprData in them.
        /// </summary>
        public readonly SeprData[] SeprResult = new SeprData[2];

        /// <summary>
        /// Only the first five values can be passed in; Taupunkt, SauggasTemp and NetPower always
        /// start from the fixed texts below and must be set afterwards if they differ.
        /// </summary>
        public LotSheetData(string t = "",
                            string m = "",
                            string r = "",
                            string cap = "",
                            string cd = "0.25")
        {
            Title = t;
            Model = m;
            Refrigerant = r;
            CapacityControl  = cap;
            Cd = cd;

            Taupunkt = "18 °C";      // 18 °C => Usefull Superheat (NOT TEMP SUCITON)
            SauggasTemp = "20°C";
            NetPower = "400V/50Hz";
        }
    }

    /// <summary>
    /// T, Q and SEPR are free text, so any unit or number format survives unchanged.
    /// </summary>
    public class SeprData
    {
        // 13.7kW, 30.5 m³, /  6.38
        public string T { get; set; }
        public string Q { get; set; }
        public string SEPR { get; set; }

        /// <summary>
        /// OpPoint is a struct, so the five entries exist from the start with null strings instead
        /// of being null references, and Data[i].P can be assigned in place.
        /// </summary>
        public readonly OpPoint[] Data = new OpPoint[5];

        public SeprData(string t="", string q="", string sepr = "")
        {
            T = t;
            Q = q;
            SEPR = sepr;
        }

        /// <summary>
        /// A value type, so copying an entry out of Data and changing the copy leaves the array
        /// element untouched.
        /// </summary>
        public struct OpPoint
        {
            public string P;        // 20.6 kW
            public string D;        // 20.7 l/h
            public string COP;        // 2.51 W/W 

            public OpPoint(string p, string d, string cop)
            {
                P = p; D = d; COP = cop;
            }
        }
    }

    /// <summary>
    /// T is meant to be an enum: both Read and MakePath turn T values into int with
    /// Convert.ChangeType, so a struct without IConvertible fails there at run time. Subclasses
    /// supply the name-to-value map and fill the three handler dictionaries with paths built by
    /// MakePath.
    /// </summary>
    public class SmartXmlReader<T> where T : struct
    {
        protected delegate void XmlAttribute(string attr, string text);
        protected delegate void XmlNodeEvent(bool begin);
        protected delegate void XmlText(string text);

        /// <summary>
        /// Keys are int arrays, which compare by reference, so a dictionary lookup would never find
        /// a freshly built path; every search below walks all entries with Compare instead. Two
        /// equal paths can both be stored, and the first one met in enumeration order wins.
        /// </summary>
        protected Dictionary<int[], XmlAttribute> AttributeElements = new Dictionary<int[], XmlAttribute>();
        protected Dictionary<int[], XmlText> TextElements = new Dictionary<int[], XmlText>();
        protected Dictionary<int[], XmlNodeEvent> NodeEvents = new Dictionary<int[], XmlNodeEvent>();

        /// <summary>
        /// Element-wise equality of a stored path and the live path; for example [1,2] against
        /// [1,2] gives true, while [1,2] against [1,2,3] stops at the length check and gives false.
        /// </summary>
        bool Compare(int[] left, List<int> right)
        {
            bool result = true;

            if (left.Length != right.Count)
            {
                result = false;
            }
            else
            {
                for (int i = 0; i < left.Length; i++)
                {
                    if(right[i] != left[i])
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Called after the element's own value has been pushed, so path already ends with the
        /// current element; only the first matching NodeEvent gets true.
        /// </summary>
        protected virtual void BeginXmlElement(List<int> path)
	    {
            foreach(var kv in NodeEvents)
            {
                if (Compare(kv.Key, path))
                {
                    kv.Value(true);
                    break;
                }
            }
	    }

        /// <summary>
        /// Runs before the element is popped from path, so the same handler that saw true on entry
        /// gets false here.
        /// </summary>
        protected virtual void EndXmlElement(List<int> path)
	    {
		     foreach(var kv in NodeEvents)
            {
                if (Compare(kv.Key, path))
                {
                    kv.Value(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Empty hook that Read calls for every attribute, whether or not an attribute handler is
        /// registered for the path.
        /// </summary>
        protected virtual void NodeAttribute(List<int> path, string name, string value)
	    {
            
        }

        /// <summary>
        /// Empty hook that Read calls for every text node before any registered text handler runs.
        /// </summary>
        protected virtual void NodeText(List<int> path, string text)
	    {

        }

        /// <summary>
        /// Returns null when no stored path equals the current one.
        /// </summary>
        protected XmlNodeEvent FindNodeEvent(List<int> path)
        {
            XmlNodeEvent el = null;
            foreach (var kv in NodeEvents)
            {
                if (Compare(kv.Key, path))
                {
                    el = kv.Value;
                    break;
                }
            }

            return el;
        }

        protected XmlText FindTextElement(List<int> path)
	    {
            XmlText el = null;
            foreach(var kv in TextElements)
            {
                if (Compare(kv.Key, path))
                {
                    el = kv.Value;
                    break;
                }
            }

            return el;
	    }

        protected XmlAttribute FindAtributeElement(List<int> path)
	    {
            XmlAttribute el = null;
            foreach(var kv in AttributeElements)
            {
                if (Compare(kv.Key, path))
                {
                    el = kv.Value;
                    break;
                }
            }

            return el;
	    }

        /// <summary>
        /// The base returns an empty map, which makes every element -1 in the path, so only
        /// handlers registered under -1 values could ever match.
        /// </summary>
        protected virtual Dictionary<string, T> GetKnownIdentifier()
	    {
		     return new Dictionary<string, T>();
	    }

        /// <summary>
        /// path mirrors the nesting. For &lt;a&gt;&lt;b/&gt;&lt;/a&gt;, with a mapped to 2 and b
        /// unknown, it grows to [2], then [2,-1], shrinks back to [2] and then to [].
        /// </summary>
        protected virtual void Read(Stream xmlStream)
	    {
            XmlReader reader = XmlReader.Create(xmlStream);
            Dictionary<string, T> KnownIdentifier = GetKnownIdentifier();
            List<int> path = new List<int>();

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:

                        // Read here because moving onto an attribute makes IsEmptyElement report
                        // false, and the value is needed after the attribute loop.
                        bool isEmpty = reader.IsEmptyElement;

                        // Unknown elements still push an entry so that depth stays in step with
                        // the document; any handler path that runs through such an element needs
                        // -1 at that position.
                        if (!KnownIdentifier.ContainsKey(reader.Name))
                        {
                            path.Add(-1);
                        }
                        else
                        {
                            // Turns the enum value into its int, which is the form that MakePath
                            // also produces for registered paths.
                            int val = (int)System.Convert.ChangeType(KnownIdentifier[reader.Name], typeof(int));
                            path.Add(val);
                        }

                        BeginXmlElement(path);

                        if (reader.HasAttributes)
                        {
                            // The handler is looked up once per element and then gets every
                            // attribute name and value in document order.
                            XmlAttribute el = FindAtributeElement(path);
                            bool ret = reader.MoveToFirstAttribute();
                            while (ret)
                            {
                                NodeAttribute(path, reader.Name, reader.Value);
                                if (el != null)
                                {
                                    el(reader.Name, reader.Value);
                                }
                                ret = reader.MoveToNextAttribute();
                            }
                        }
                        // A self-closing element produces no EndElement node, so it is closed and
                        // popped here; without this the path would keep a stale entry and no later
                        // handler would match.
                        if(isEmpty)
                        {
                            EndXmlElement(path);
                            path.RemoveAt(path.Count - 1);
                        }
                        break;
                    // Text belongs to the innermost open element, so its path is used unchanged.
                    // Whitespace, CDATA and comment nodes fall to the default branch and are
                    // ignored.
                    case XmlNodeType.Text:
                        NodeText(path, reader.Value);
                        XmlText txt = FindTextElement(path);
                        if (txt != null)
                        {
                            txt(reader.Value);
                        }
                        break;
                    // The end event fires before the pop, so the end handler sees the same path as
                    // the start handler.
                    case XmlNodeType.EndElement:
                        EndXmlElement(path);
                        path.RemoveAt(path.Count - 1);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// For example, with enum values A = 0 and B = 3, MakePath(A, B) gives [0, 3].
        /// </summary>
        protected int[] MakePath(params T[] parts)
	    {
            int[] path = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                path[i] = (int)System.Convert.ChangeType(parts[i], typeof(int));
            }

            return path;
	    }
    }

    /// <summary>
    /// Screen logic that builds grouped input fields and passes update chains along in a fixed
    /// order.
    /// </summary>
    public class UILogicTORNEVAN : UILogicBase
    {
        /// <summary>
        /// List order matters: UiInputFieldChanged updates the changed field and every field after
        /// it in this list.
        /// </summary>
        private readonly List<Tordalio.UI.UiInputField> mMyInputFields
                = new List<Tordalio.UI.UiInputField>(); // Liste der verwendete InputField, nur zum Aufruf der Updater

        /// <summary>
        /// Each AddInput_Group call is followed by the fields created for that group, so list order
        /// follows the order of the groups.
        /// </summary>
        public UILogicTORNEVAN(CalculationBase calc) : base(calc)
        {
            // Working point requirements
            this.AddInput_Group(4, "TORNEVAN_Head_Config");

            Tordalio.UI.UiInputField inputField;

            // Working point requirements
            {
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputFied_AutoManuSwitch(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Cooling capacity
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_CoolingCapacity(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Refrigerant
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_Refrigerant(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Application
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_Application(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Compressor count
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_CompressorCount(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Compressor
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_Compressor(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Capacity control
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_ModeVSD(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);
            }

            // Compressor setting
            this.AddInput_Group(8, "TORNEVAN_Head_Compressor_Config");

            {
                // Power / frequency
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_PowerFrequence(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_CompressorHeader(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_MotorSetting(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Frequency
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_CompressorFrequency(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_MotorSize(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);
            }

            // Operating points
            this.AddInput_Group(14, "TORNEVAN_Head_Operating_Points");

            {
                // Power / frequency
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_PowerFrequence(this);
                // This second PowerFrequence instance goes only into mMyInputFields, so it is
                // updated with the others but adds no element to InputElements.
                mMyInputFields.Add(inputField);

                // Number of operating points
                inputField = new Tordalio.UI.TORNEVAN.AcpinputField_NoOfOpPoints(this, false);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                for (int i = 0; i < 2; i++)
                {
                    inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_OpPoint(this, i, false);
                    mMyInputFields.Add(inputField);
                    this.InputElements.Add(inputField.MyElement);
                }

                // Number of operating points
                inputField = new Tordalio.UI.TORNEVAN.AcpinputField_NoOfOpPoints(this, true);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                for (int i = 0; i < 2; i++)
                {
                    inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_OpPoint(this, i, true);
                    mMyInputFields.Add(inputField);
                    this.InputElements.Add(inputField.MyElement);
                }
            }

            // operating conditions
            this.AddInput_Group(37, "TORNEVAN_Head_Operating_Conditions");

            {
                // Subcooling method
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_SubcoolingMethod(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Liquid temperature / degree of subcooling
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_SubCoolingOrLiquidTemp(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);
            }

            // Oil cooler
            this.AddInput_Group(51, "TORNEVAN_Head_Oil_Cooler");

            {
                // Oil cooler
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_OilCooler(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Oil cooling medium
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_OilCoolerCoolant(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Oil cooling medium inlet temperature
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_OilCoolerCoolantInletTemp(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);

                // Cooling medium outlet temperature / flow rate
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_OilCoolerCoolantOutTempOrVol(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);
            }

            // Oil separator
            this.AddInput_Group(111, "TORNEVAN_Head_Oil_Separator");

            {
                // Oil separator
                inputField = new Tordalio.UI.TORNEVAN.TornevanInputField_OilSeparator(this);
                mMyInputFields.Add(inputField);
                this.InputElements.Add(inputField.MyElement);
            }
        }

        /// <summary>
        /// PAR mode without EER forces the calculation method to conditions. The op points matrix
        /// is rebuilt with true in every case, also when PAR is switched off.
        /// </summary>
        private void InputData_ModePARChanged(object sender, System.EventArgs e)
        {
            if(this.InputData.ModePAR)
            {
                if(!this.InputData.ModeEER)
                {
                    this.InputData.CalcMethod = enCalcMethod.conditions;
                }
            }

            this.Calculation.GetOpPointsMatrix(true);
        }

        /// <summary>
        /// Fields before the changed one keep their state. If fields A, B, C, D are listed and C
        /// changes, only C and D are updated. If no field has inputID, nothing is updated but the
        /// change event still fires.
        /// </summary>
        public override void UiInputFieldChanged(int inputID)
        {
            bool startUpdate = false;
                                       
            // Alle Felder updaten, ab dem geänderten Feld

            // ReSharper disable once LoopCanBeConvertedToQuery - False
            foreach (var field in this.mMyInputFields)
            {
                if(field.MyElement.ElementId == inputID)
                {
                    startUpdate = true;
                }

                if(startUpdate)
                {
                    field.Update(UIResetMode.Normal);
                }
            }

            // Thread-safe aufrufen
            this.FireLogicChangeEvent(LogicChangeType.InputDataChanged, false);
        }

        /// <summary>
        /// reset true maps to UIResetMode.Reset for every field, and false maps to Normal.
        /// </summary>
        protected override void InternalUpdateAll(bool reset = false)
        {
            // Alle Felder updaten
            // ReSharper disable once LoopCanBeConvertedToQuery - False
            foreach (var field in this.mMyInputFields)
            {
                field.Update(reset ? UIResetMode.Reset : UIResetMode.Normal);
            }
        }

        /// <summary>
        /// Nesting depth of ChainUpdate_First, raised on entry and lowered in finally, so it counts
        /// only calls still running.
        /// </summary>
        private int updateFirstCounter;
        protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
        {
            try
            {
                // Rekursiv-Abbruch-Zähler
                if(++this.updateFirstCounter >= 10)
                {
                    GlobalOptions.WriteLog("UILogicTORNEVAN::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
                    return;
                }

                this.Update_Capacity(chain, reset);
            }
            catch
            {
                // After an exception the counter goes to 0, and finally then lowers it to -1,
                // which the clamp below turns back into 0 for the next call.
                this.updateFirstCounter = 0;
                throw;
            }
            finally
            {
                if(--this.updateFirstCounter < 0)
                {
                    this.updateFirstCounter = 0;
                }
            }
        }

        /// <summary>
        /// A change of the frequency converter setting starts the chain again at capacity, the same
        /// as ChainUpdate_First.
        /// </summary>
        protected override void ChainUpdate_UsesFrequencyConverter(UIChainMode chain, UIResetMode reset)
        {
            this.Update_Capacity(chain, reset);
        }

        /// <summary>
        /// Each ChainUpdate override here passes on to the next Update step: capacity, compressor
        /// type, usage type, compressor count, model, calculation method, op points matrix, liquid
        /// temperature, subcooling method, subcooled liquid temperature, suction temperature,
        /// useful superheat, power frequency, motor voltage and finally visibility.
        /// </summary>
        protected override void ChainUpdate_Capacity(UIChainMode chain, UIResetMode reset)
        {
            this.Update_ComprType(chain, reset);
        }
        protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
        {
            this.Update_UsageType(chain, reset);
        }

        protected override void ChainUpdate_UsageType(UIChainMode chain, UIResetMode reset)
        {
            this.Update_CompressorCountSelection(chain, reset);
        }

        protected override void ChainUpdate_CompressorCountSelection(UIChainMode chain, UIResetMode reset)
        {
            this.Update_ModelSelection(chain, reset);
        }

        protected override void ChainUpdate_ModelSelection(UIChainMode chain, UIResetMode reset)
        {
            // TORNEVAN; Model has been selected

            // Im unwahrscheinlichen Falle, das kein Modell verfügbar ist
            // den Status des 'Rechenknopfs aktualisieren
            this.Update_CalcMethod(chain, reset);
        }

        protected override void ChainUpdate_CalcMethod(UIChainMode chain, UIResetMode reset)
        {
            // TORNEVAN; Changed into calculation method
            this.Update_OpPointsMatrix(chain, reset);
        }

        /// <summary>
        /// Both the headline and the line variant of the matrix update go on at the liquid
        /// temperature, so either path reaches the rest of the chain.
        /// </summary>
        protected override void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset)
        {
            this.Update_TempLiquid(chain, reset);
        }

        protected override void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset)
        {
            this.Update_TempLiquid(chain, reset);
        }

        protected override void ChainUpdate_TempLiquid(UIChainMode chain, UIResetMode reset)
        {
            this.Update_SubcMethod(chain, reset);
        }

        protected override void ChainUpdate_SubcMethod(UIChainMode chain, UIResetMode reset)
        {
            this.Update_TempLiquidSubc(chain, reset);
        }

        protected override void ChainUpdate_TempLiquidSubc(UIChainMode chain, UIResetMode reset)
        {
            this.Update_TempSuction(chain, reset);
        }

        protected override void ChainUpdate_TempSuction(UIChainMode chain, UIResetMode reset)
        {
            this.Update_TempUsefulSuperheat(chain, reset);
        }

        protected override void ChainUpdate_TempUsefulSuperheat(UIChainMode chain, UIResetMode reset)
        {
            this.Update_PowerFrequence(chain, reset);
        }

        protected override void ChainUpdate_PowerFrequence(UIChainMode chain, UIResetMode reset)
        {
            this.Update_MotorVoltage(chain, reset);
        }

        /// <summary>
        /// The last link; no further Update step follows visibility.
        /// </summary>
        protected override void ChainUpdate_MotorVoltage(UIChainMode chain, UIResetMode reset)
        {
            this.Update_Visibility();
        }

        /// <summary>
        /// Refreshes the matrix elements, then shows input element 48 only while the subcooling
        /// method is degrees.
        /// </summary>
        private void Update_Visibility()
        {
            this.ShowOpPointsMatrixElements();

            InputElement element = FindElement(48);
            var visible = Calculation.Input.SubcMethod == enSubcMethod.degrees;

            // Assigns only on a real change, so an unchanged state leaves the element as it is.
            if (element.IsVisible != visible)
            {
                element.IsVisible = visible;
            }
        }
    }
}
