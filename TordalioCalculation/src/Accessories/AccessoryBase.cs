/*
 * Provides the shared machinery for accessory calculations that are attached to the compressors of
 * a calculation. Init stores the calculation and calls the virtual Reset. Reset rebuilds the
 * per-compressor entries from the calculation input, merging them into the existing list so
 * unchanged entries keep their state, and resets each selection to the first accessory type. A
 * subclass's Calculate first calls the base Calculate to clear per-compressor and combined
 * results. It then fills results, reports codes through SetErrorAndHints and finally calls
 * CombineResult to flatten them into the combined lists. Several selection members throw
 * NotImplementedException here and only work once a subclass overrides them.
 */
using System;
using System.Collections.Generic;

namespace Tordalio.Accessories
{
    public class AccessoryBase
    {
        /// <summary>
        /// Entries are updated in place by UpdateCompressorList rather than replaced wholesale, so
        /// an entry whose compressor type is unchanged keeps its selection and results across
        /// rebuilds.
        /// </summary>
        private List<AccessoryCompressor> compressors = new List<AccessoryCompressor>();
        private bool combiUse = true;
        private CalculationBase calculation;
        /// <summary>
        /// Holds combined results, error texts and hint texts across all compressors. Calculate
        /// empties these lists and CombineResult appends to them, so CombineResult must follow a
        /// Calculate to avoid duplicates.
        /// </summary>
        private List<AccResultList> combiResult = new List<AccResultList>();
        private List<string> combiError = new List<string>();
        private List<string> combiHint = new List<string>();

        public CalculationBase Calculation
        {
            get { return calculation; }
            set { calculation = value; }
        }

        /// <summary>
        /// Reads through Calculation, so it throws if Init has not set the calculation yet.
        /// </summary>
        public bool IsVisible
        {
            get { return Calculation.IsAccModulVisible(Type); }

        }

        public List<AccessoryCompressor> Compressors
        {
            get
            {
                return compressors;
            }
        }


        public virtual string GetSelectedAccessoryType(int index)
        {
            throw new NotImplementedException();
        }

        public virtual void SetSelectedAccessoryType(int index, string type)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// FindIndex yields -1 when the entry is not in Compressors, and that -1 is passed on
        /// unchanged to the index-based overload.
        /// </summary>
        public virtual string GetSelectedAccessoryType(AccessoryCompressor compr)
        {
            int index = Compressors.FindIndex(c => c == compr);
            return this.GetSelectedAccessoryType(index);
        }

        public virtual void SetSelectedAccessoryType(AccessoryCompressor compr, string type)
        {
            int index = Compressors.FindIndex(c => c == compr);
            this.SetSelectedAccessoryType(index, type);
        }

        /// <summary>
        /// Called first in Calculate so the shared input carries this accessory's kind before any
        /// subclass calculation reads it.
        /// </summary>
        protected virtual void PrepareInputData()
        {
            Calculation.Input.Acc_Kind = Type;
        }

        /// <summary>
        /// Returns at most one entry, the Auto choice, which subclasses extend with concrete types
        /// so that index 0 of the list means automatic selection. No Auto entry is offered for DP,
        /// nor for EGT or TSH when the module is HHK and the refrigerant is R1270 or R290. For
        /// example, EGT with HHK and R290 gives an empty list, while EGT with HHK and any other
        /// refrigerant gives Auto.
        /// </summary>
        public virtual List<KeyValuePair<string, string>> GetAccessoryTypeList(string compr)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            if (this.Type != enAccKind.DP)
            {
                if ((this.Type != enAccKind.EGT && this.Type != enAccKind.TSH) || (Calculation.Input.ModulID != enModulID.HHK || (Calculation.Input.Refrigerant != enRef.R1270 && Calculation.Input.Refrigerant != enRef.R290)))
                {
                    list.Add(new KeyValuePair<string, string>("", "Auto"));
                }
            }
            return list;
        }

        public virtual bool Enabled
        {
            get { throw new System.NotImplementedException(); }
            set { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Raises OnEnabled only when a handler is attached; the null check avoids a
        /// NullReferenceException when there are no subscribers.
        /// </summary>
        protected void FireOnEnabledEvent()
        {
            if (OnEnabled != null) OnEnabled(this, EventArgs.Empty);
        }

        public event EventHandler OnEnabled;

        public virtual bool CombiUse
        {
            get { return this.combiUse; }
            set { this.combiUse = value; }
        }

        public virtual enAccKind Type
        {
            get { return enAccKind.Nothing; }
        }

        /// <summary>
        /// Protected, so instances come only from subclasses, and they stay unusable until Init
        /// supplies the calculation.
        /// </summary>
        protected AccessoryBase()
        {
        }

        /// <summary>
        /// The calculation must be stored before Reset runs, because Reset rebuilds the compressor
        /// list from Calculation.Input. Reset is virtual, so a subclass override also runs from
        /// here.
        /// </summary>
        public virtual void Init(CalculationBase calc)
        {
            this.calculation = calc;
            this.Reset();
        }

        /// <summary>
        /// Index 0 selects the first entry of each compressor's AccessoryTypes, which is the Auto
        /// entry whenever GetAccessoryTypeList includes it.
        /// </summary>
        public virtual void Reset()
        {
            UpdateCompressorList();
            foreach (AccessoryCompressor compr in Compressors)
            {
                compr.SelectedAccessory = 0;
            }
        }

        public string MainTitle { get { return calculation.User.GetToken("Acc_Acc"); } }

        public virtual string AccessoryType { get { return ""; } }

        public virtual string OpPointText { get { return Calculation.User.GetToken("GLOB_OpPoint"); } }

        public virtual string EfficClassText { get { return Calculation.User.GetToken("GLOB_EfficClass"); } }

        public virtual enAccOpPoints SelectedOpPoint
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual enEfficClass SelectedEfficClass
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// With the CO2 module no options are returned at all. Otherwise Auto always comes first
        /// and letters follow NumbOfOpPoints: for example, 3 points without withCR give Auto, A, B,
        /// C, and with withCR each letter is followed by its incl. CR variant. A is listed for a
        /// single operating point only when withCR is set. The selected flags read SelectedOpPoint,
        /// which throws unless overridden.
        /// </summary>
        public virtual List<AccessoryOption<enAccOpPoints>> GetOpPoints(bool withCR = false)
        {
            List<AccessoryOption<enAccOpPoints>> l = new List<AccessoryOption<enAccOpPoints>>();
            if (Calculation.InheritedModule == enModulID.CO2)
            {
                return l;
            }
            l.Add(new AccessoryOption<enAccOpPoints>("Auto", enAccOpPoints.Auto, this.SelectedOpPoint == enAccOpPoints.Auto));
            if (withCR || Calculation.Input.NumbOfOpPoints > 1)
            {
                l.Add(new AccessoryOption<enAccOpPoints>(("A"), enAccOpPoints.A, this.SelectedOpPoint == enAccOpPoints.A));
            }
            if (withCR)
            {
                l.Add(new AccessoryOption<enAccOpPoints>(("A (incl. CR)"), enAccOpPoints.ACRStep, this.SelectedOpPoint == enAccOpPoints.ACRStep));
            }
            if (Calculation.Input.NumbOfOpPoints > 1)
            {
                l.Add(new AccessoryOption<enAccOpPoints>(("B"), enAccOpPoints.B, this.SelectedOpPoint == enAccOpPoints.B));
                if (withCR)
                {
                    l.Add(new AccessoryOption<enAccOpPoints>(("B (incl. CR)"), enAccOpPoints.BCRStep, this.SelectedOpPoint == enAccOpPoints.BCRStep));
                }
            }
            if (Calculation.Input.NumbOfOpPoints > 2)
            {
                l.Add(new AccessoryOption<enAccOpPoints>(("C"), enAccOpPoints.C, this.SelectedOpPoint == enAccOpPoints.C));
                if (withCR)
                {
                    l.Add(new AccessoryOption<enAccOpPoints>(("C (incl. CR)"), enAccOpPoints.CCRStep, this.SelectedOpPoint == enAccOpPoints.CCRStep));
                }
            }
            if (Calculation.Input.NumbOfOpPoints > 3)
            {
                l.Add(new AccessoryOption<enAccOpPoints>(("D"), enAccOpPoints.D, this.SelectedOpPoint == enAccOpPoints.D));
                if (withCR)
                {
                    l.Add(new AccessoryOption<enAccOpPoints>(("D (incl. CR)"), enAccOpPoints.DCRStep, this.SelectedOpPoint == enAccOpPoints.DCRStep));
                }
            }
            if (Calculation.Input.NumbOfOpPoints > 4)
            {
                l.Add(new AccessoryOption<enAccOpPoints>(("E"), enAccOpPoints.E, this.SelectedOpPoint == enAccOpPoints.E));
                if (withCR)
                {
                    l.Add(new AccessoryOption<enAccOpPoints>(("E (incl. CR)"), enAccOpPoints.ECRStep, this.SelectedOpPoint == enAccOpPoints.ECRStep));
                }
            }
            if (Calculation.Input.NumbOfOpPoints > 5)
            {
                l.Add(new AccessoryOption<enAccOpPoints>(("F"), enAccOpPoints.F, this.SelectedOpPoint == enAccOpPoints.F));
                if (withCR)
                {
                    l.Add(new AccessoryOption<enAccOpPoints>(("F (incl. CR)"), enAccOpPoints.FCRStep, this.SelectedOpPoint == enAccOpPoints.FCRStep));
                }
            }
            return l;
        }

        /// <summary>
        /// Labels are the enum names themselves, not translated tokens.
        /// </summary>
        public virtual List<AccessoryOption<enEfficClass>> GetEfficClasses()
        {
            return new List<AccessoryOption<enEfficClass>>() {
                new AccessoryOption<enEfficClass>(enEfficClass.ClassB3.ToString(), enEfficClass.ClassB3, this.SelectedEfficClass == enEfficClass.ClassB3)
                , new AccessoryOption<enEfficClass>(enEfficClass.ClassA.ToString(), enEfficClass.ClassA, this.SelectedEfficClass == enEfficClass.ClassA)
            };
        }

        public void UpdateAccessoryList()
        {
            for (int i = 0; i < this.Compressors.Count; i++)
            {
                this.Compressors[i].AccessoryTypes = GetAccessoryTypeList(this.Compressors[i].CompressorType);
            }
        }


        /// <summary>
        /// Only the non-CO2 branch of UpdateCompressorList applies this cap; int.MaxValue means no
        /// limit.
        /// </summary>
        public virtual int GetMaxNumberOfCompressorsForAccessory()
        {
            return int.MaxValue;
        }

        /// <summary>
        /// Builds a candidate list from the current input, then merges it position by position into
        /// Compressors and trims any surplus, refreshing each entry's accessory types on the way.
        /// </summary>
        public void UpdateCompressorList()
        {
            List<AccessoryCompressor> temp = new List<AccessoryCompressor>();
            // The CO2 branch yields up to three entries in a fixed order: parallel compressor,
            // stage 2, stage 1, each named by type plus a token in parentheses. A stage is
            // included only when it is enabled and its power control is FIExternal. CircleNo and
            // ComprNo are not set in this branch.
            if (this.Calculation.InheritedModule == enModulID.CO2)
            {
                if (Calculation.Input.IsCo2ParallelMode)
                {
                    string type0 = this.calculation.Input.ComprTypeArray[2, 0];
                    string cct0 = Calculation.User.GetToken("FCO2_PA");
                    AccessoryCompressor c0 = new AccessoryCompressor(type0 + " (" + cct0 + ")", type0, this);
                    temp.Add(c0);
                }
                if (Calculation.Input.Co2EnabledStage.HasFlag(enCo2StageEnable.Stage2) && Calculation.Input.PowerCtrlTypeAry[1] == enPowCtrlType.FIExternal)
                {
                    string type1 = this.calculation.Input.ComprTypeArray[1, 0];
                    string cct1 = Calculation.User.GetToken("FCO2_NK");
                    AccessoryCompressor c1 = new AccessoryCompressor(type1 + " (" + cct1 + ")", type1, this);
                    temp.Add(c1);
                }
                if (Calculation.Input.Co2EnabledStage.HasFlag(enCo2StageEnable.Stage1) && Calculation.Input.PowerCtrlTypeAry[0] == enPowCtrlType.FIExternal)
                {
                    string type2 = this.calculation.Input.ComprTypeArray[0, 0];
                    string cct2 = Calculation.User.GetToken("FCO2_TK");
                    AccessoryCompressor c2 = new AccessoryCompressor(type2 + " (" + cct2 + ")", type2, this);
                    temp.Add(c2);
                }
            }
            else
            {
                // Walks circuits 1 and 2 and each compressor in them; ComprNo starts as the
                // zero-based index within the circuit.
                for (int i = 1; i < 3; i++)
                {
                    int ndev = this.calculation.Input.GetNumbOfCompr(i);
                    for (int n = 0; n < ndev; n++)
                    {
                        AccessoryCompressor c = new AccessoryCompressor(this.calculation.Input.GetSelPerCompr(n, i).Ctext, this.calculation.Input.GetSelPerCompr(n, i).Ctype, this);
                        c.CircleNo = i;
                        c.ComprNo = n;
                        temp.Add(c);
                    }
                }
                // Without per-circuit compressors a single entry for the overall compressor type
                // is used, so the list is never empty in this branch.
                if (temp.Count == 0)
                {
                    AccessoryCompressor c0 = new AccessoryCompressor(this.calculation.Input.ComprTypeTxt, this.calculation.Input.ComprType, this);
                    temp.Add(c0);
                }
                // Excess candidates are dropped from the end; for example, a cap of 1 with 3
                // candidates keeps only the first.
                int max = GetMaxNumberOfCompressorsForAccessory();
                if (temp.Count > max)
                {
                    temp.RemoveRange(max, temp.Count - max);
                }
            }
            for (int i = 0; i < temp.Count; i++)
            {
                if (i < this.Compressors.Count)
                {
                    // A changed type replaces the entry with the new object, carrying over the old
                    // numbering but dropping any selection or result stored on the old one. An
                    // unchanged type keeps the existing object and only updates its display name.
                    if (temp[i].CompressorType != this.Compressors[i].CompressorType)
                    {
                        temp[i].ComprNo = this.Compressors[i].ComprNo;
                        temp[i].CircleNo = this.Compressors[i].CircleNo;
                        this.Compressors[i] = temp[i];
                    }
                    else
                    {
                        this.Compressors[i].CompressorName = temp[i].CompressorName;
                    }
                }
                else
                {
                    // Appended entries are numbered by list position from 1, overwriting the
                    // circuit-based number. For example, two compressors in circuit 1 and one in
                    // circuit 2 added to an empty list become 1, 2 and 3.
                    temp[i].ComprNo = i + 1;
                    this.Compressors.Add(temp[i]);
                }
                this.Compressors[i].AccessoryTypes = GetAccessoryTypeList(this.Compressors[i].CompressorType);
            }
            // Removes entries beyond the new count so Compressors ends with exactly temp.Count
            // entries.
            if (this.Compressors.Count > temp.Count)
            {
                this.Compressors.RemoveRange(temp.Count, this.Compressors.Count - temp.Count);
            }
        }

        /// <summary>
        /// Stores the codes and builds translated texts, returning true when error is zero or
        /// positive. Without a target, every compressor receives the codes but only the first gets
        /// the texts, which requires a non-empty list. With a target, only that entry changes and
        /// its texts are prefixed with its number, as "#2: ".
        /// </summary>
        protected bool SetErrorAndHints(int error, string errorText, int hint1 = 0, int hint2 = 0, AccessoryCompressor target = null, int hint3 = 0)
        {
            bool withError = error < 0;
            string tmpCompNr = "";
            if (target == null)
            {
                target = Compressors[0];
                foreach (AccessoryCompressor compr in Compressors)
                {
                    compr.Error = error;
                    compr.Hint1 = hint1;
                    compr.Hint2 = hint2;
                    compr.Hint3 = hint3;
                }
            }
            else
            {
                tmpCompNr = "#" + target.ComprNo + ": ";
            }
            target.Error = error;
            if (withError)
            {
                // For error -12 with detail "x", the text becomes the Err_12 token, then ": x",
                // then " [12]".
                string errText = tmpCompNr + DataBase.Token("Err_" + (-error), Calculation.Options.Lang);
                if (errorText != "")
                {
                    errText += ": " + errorText;
                }
                target.ErrorText = errText + " [" + (-error) + "]";
            }
            else
            {
                target.ErrorText = "";
            }
            target.HintText.Clear();
            target.Hint1 = hint1;
            if (hint1 > 0)
            {
                // Each set bit adds one message token keyed by its bit value; the shift reaches 0
                // after bit 31 in unchecked int arithmetic, which ends the loop. For example,
                // hint1 = 5 adds Mess_1 and Mess_4. The > 0 guard means a negative value adds no
                // text.
                for (int i = 1; i != 0; i <<= 1)
                {
                    if ((hint1 & i) != 0)
                    {
                        target.HintText.Add(tmpCompNr + DataBase.Token("Mess_" + i, Calculation.Options.Lang));
                    }
                }
            }
            target.Hint2 = hint2;
            if (hint2 > 0)
            {
                for (int i = 1; i != 0; i <<= 1)
                {
                    if ((hint2 & i) != 0)
                    {
                        target.HintText.Add(tmpCompNr + DataBase.Token("Mess2_" + i, Calculation.Options.Lang));
                    }
                }
            }
            target.Hint3 = hint3;
            if (hint3 > 0)
            {
                for (int i = 1; i != 0; i <<= 1)
                {
                    if ((hint3 & i) != 0)
                    {
                        target.HintText.Add(tmpCompNr + DataBase.Token("Mess3_" + i, Calculation.Options.Lang));
                    }
                }
            }
            return !withError;
        }

        /// <summary>
        /// Overrides call this before computing, so stale per-compressor and combined results from
        /// a previous run do not leak into the new one.
        /// </summary>
        public virtual void Calculate()
        {
            this.PrepareInputData();
            foreach (AccessoryCompressor c in this.Compressors)
            {
                c.ClearResult();
            }
            this.combiResult.Clear();
            this.combiError.Clear();
            this.combiHint.Clear();
        }

        /// <summary>
        /// Setters replace the list reference, and Calculate and CombineResult work on whichever
        /// list is assigned.
        /// </summary>
        public List<AccResultList> CombiResult
        {
            get { return combiResult; }
            set { combiResult = value; }
        }

        public List<string> CombiError
        {
            get { return combiError; }
            set { combiError = value; }
        }

        public List<string> CombiHint
        {
            get { return combiHint; }
            set { combiHint = value; }
        }

        /// <summary>
        /// Appends in compressor order without clearing; only negative error codes contribute an
        /// error text.
        /// </summary>
        protected virtual void CombineResult()
        {
            for (int i = 0; i < this.Compressors.Count; i++)
            {
                foreach (AccResultList rl in this.Compressors[i].Result)
                {
                    combiResult.Add(rl);
                }
                if (this.Compressors[i].Error < 0)
                {
                    combiError.Add(this.Compressors[i].ErrorText);
                }
                if (this.Compressors[i].HintText.Count > 0)
                {
                    foreach (string msg in this.Compressors[i].HintText)
                    {
                        combiHint.Add(msg);
                    }
                }
            }
        }
    }
}
