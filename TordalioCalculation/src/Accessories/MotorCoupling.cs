/*
 * Checks one motor coupling per compressor. Calculate verifies that the accessory is enabled and
 * that results exist, then runs CalculateCoupling for each compressor with its list index. For
 * each compressor it picks the result row with the highest power consumption (or the selected
 * point) and derives the motor power from the allotted sizes plus 10 %, or takes the user's
 * selected size. It then calls the screw or piston engine function chosen by
 * Calculation.InheritedModule. Input.ComprType, and in the type list also Input.Acc_Kind, are
 * switched to the compressor at hand only for the call and then restored, and a check that passes
 * SetErrorAndHints appends one result row to that compressor.
 */
using System;
using System.Collections.Generic;

namespace Tordalio.Accessories
{
    /// <summary>
    /// Motor coupling of an open compressor: checked by the engine for the motor power the compressor needs
    /// (PACC_PCPDesign for piston compressors, SACC_CPDesign for screws).
    /// </summary>
    public class MotorCoupling : AccessoryBase
    {
        public override bool Enabled
        {
            get { return Calculation.Input.MotorCouplingEnabled; }
            set
            {
                // Only a real change writes Input and recalculates; the event fires after
                // Calculate, so handlers see the new results.
                if (Calculation.Input.MotorCouplingEnabled != value)
                {
                    Calculation.Input.MotorCouplingEnabled = value;
                    Calculate();
                    FireOnEnabledEvent();
                }
            }
        }

        public override enAccOpPoints SelectedOpPoint
        {
            get { return Calculation.Input.MotorCouplingSelectedOpPoint; }
            set { Calculation.Input.MotorCouplingSelectedOpPoint = value; }
        }

        public override enEfficClass SelectedEfficClass
        {
            get { return Calculation.Input.MC_EfficClass; }
            set { Calculation.Input.MC_EfficClass = value; }
        }

        public override string GetSelectedAccessoryType(int index)
        {
            return Calculation.Input.GetMotorCouplingSelectedType(index);
        }

        public override void SetSelectedAccessoryType(int index, string type)
        {
            Calculation.Input.SetMotorCouplingSelectedType(index, type);
        }

        public override enAccKind Type
        {
            get { return enAccKind.MotorCoupl; }
        }

        public override string AccessoryType
        {
            get { return Calculation.User.GetToken("Acc_CP"); }
        }

        public override void Init(CalculationBase calc)
        {
            base.Init(calc);
            // Init always leaves the operating point choice at Auto.
            this.SelectedOpPoint = enAccOpPoints.Auto;
        }

        /// <summary>The motor sizes allotted to the compressor (cpalloc), key = motor power in W.</summary>
        public override List<KeyValuePair<string, string>> GetAccessoryTypeList(string compr)
        {
            List<KeyValuePair<string, string>> ret = base.GetAccessoryTypeList(compr);
            // Without a compressor type only the base list is returned, since the allotted sizes
            // are read per compressor type.
            if (string.IsNullOrEmpty(compr))
                return ret;
            // Acc_Kind and ComprType are set for GetAccTypeList and put back afterwards; entries
            // with an empty key are dropped.
            enAccKind kind = Calculation.Input.Acc_Kind;
            string type = Calculation.Input.ComprType;
            Calculation.Input.Acc_Kind = Type;
            Calculation.Input.ComprType = compr;
            foreach (KeyValuePair<string, string> kv in Calculation.GetAccTypeList())
                if (kv.Key != "")
                    ret.Add(kv);
            Calculation.Input.Acc_Kind = kind;
            Calculation.Input.ComprType = type;
            return ret;
        }

        public override void Calculate()
        {
            try
            {
                base.Calculate();
                // The loop index is passed on, so compressor i reads its own selected size from
                // slot i.
                if (!Enabled)
                    SetErrorAndHints(-9001, "");
                else if (Calculation.Output == null || Calculation.Output.CalcResList.Count == 0)
                    SetErrorAndHints(-156, "");
                else
                    for (int i = 0; i < Compressors.Count; i++)
                        CalculateCoupling(Compressors[i], i);
                CombineResult();
            }
            catch (Exception ex)
            {
                SetErrorAndHints(-9990, ex.Message);
            }
        }

        private void CalculateCoupling(AccessoryCompressor compr, int index)
        {
            CalculationInput input = Calculation.Input;
            OpPointResult op = null;
            // A row counts when its ComprType matches the compressor, or any row counts when there
            // is only one compressor. Auto keeps the highest PowerConsum among them; otherwise the
            // last row whose OppointNo equals the enum value modulo 10 wins.
            foreach (OpPointResult r in Calculation.Output.CalcResList)
                if ((r.ComprType == compr.CompressorType || Compressors.Count == 1) &&
                    (SelectedOpPoint == enAccOpPoints.Auto ? op == null || r.PowerConsum > op.PowerConsum : r.OppointNo == (int)SelectedOpPoint % 10))
                    op = r;
            // With no usable row, -156 is set for this compressor only and the loop goes on with
            // the others.
            if (op == null)
            {
                SetErrorAndHints(-156, "", 0, 0, compr);
                return;
            }
            // motor power: the selected motor size, else the smallest allotted size for the power the compressor takes plus 10 % reserve
            double motkw = op.PowerConsum * 1.1, recw = 0, w, selw;
            // Keys that parse as numbers are sizes in W, and the smallest at or above the required
            // power wins. E.g. PowerConsum 20 needs 22, i.e. 22000 W: keys 18500, 22000, 30000
            // give 22.0; keys 30000, 37000 give 30.0; with no key large enough, 22.0 stays.
            foreach (KeyValuePair<string, string> kv in compr.AccessoryTypes)
                if (double.TryParse(kv.Key, out w) && w >= motkw * 1000 && (recw == 0 || w < recw))
                    recw = w;
            if (recw > 0)
                motkw = recw / 1000.0;
            string unit = " " + Converter.Units(enUnits.Pe, Calculation.Options.UnitSystem == enUnitSystem.IP);
            // The recommendation text is fixed before the user's selection is applied, so it keeps
            // the derived size.
            compr.RecommText = motkw.ToString("0.0") + unit;
            string sel = GetSelectedAccessoryType(index);
            // A selected size that parses above zero replaces the derived one for the engine call
            // and the result; an empty or unparsable selection keeps the derived size.
            if (double.TryParse(sel, out selw) && selw > 0)
                motkw = selw / 1000.0;
            // ComprType is switched to this compressor for the engine call and restored in
            // finally, even when the call throws.
            string ctype = input.ComprType;
            input.ComprType = compr.CompressorType;
            input.Acc_IP = input.MotorCouplingProtectionClass;
            int err, hint1 = 0, hint2 = 0;
            string errtxt = "";
            try
            {
                // Module OS uses SACC_CPDesign and every other module PACC_PCPDesign; an exception
                // becomes the matching AccessoryErrors code for that module.
                if (Calculation.InheritedModule == enModulID.OS)
                {
                    SACC_CPDesign dll = new SACC_CPDesign(input, Calculation.Options, motkw);
                    err = dll.Invoke(false); errtxt = dll.ErrorText; hint1 = dll.Hint1; hint2 = dll.Hint2;
                }
                else
                {
                    PACC_PCPDesign dll = new PACC_PCPDesign(input, Calculation.Options, motkw);
                    err = dll.Invoke(false); errtxt = dll.ErrorText; hint1 = dll.Hint1; hint2 = dll.Hint2;
                }
            }
            catch (Exception)
            {
                err = Calculation.InheritedModule == enModulID.OS ? (int)AccessoryErrors.SACC_CPDesignException : (int)AccessoryErrors.PACC_PCPDesignException;
            }
            finally
            {
                input.ComprType = ctype;
            }
            if (!SetErrorAndHints(err, errtxt, hint1, hint2, compr))
                return;
            AccResultList res = new AccResultList();
            res.Type = compr.CompressorType;
            // MotorPerf, MotorSize and SelectText all show the power actually checked, while
            // RecommText keeps the derived recommendation.
            res.MotorPerf = motkw.ToString("0.0") + unit;
            res.MotorSize = res.MotorPerf;
            res.RecommText = compr.RecommText;
            res.SelectText = res.MotorSize;
            res.RecommOpPoint = op.OppointNo;
            res.ProtectClass = Converter.IPProtClass(input.MotorCouplingProtectionClass);
            res.EfficClass = SelectedEfficClass.ToString();
            res.Error = err;
            res.OppointNo = op.OppointNo;
            res.CRStepNo = op.CRStepNo;
            res.ComprNo = compr.ComprNo;
            res.ComprTitle = compr.CompressorName;
            compr.Result.Add(res);
        }
    }
}
