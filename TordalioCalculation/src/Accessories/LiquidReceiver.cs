/*
 * Sizes one liquid receiver for the whole plant. Calculate first checks that the accessory is
 * enabled and that operating point results exist. CalculateReceiver then picks one result row,
 * fills the Calculation.Input fields Acc_CapaVol, Acc_Capa, Acc_Vol, Acc_CompCount and Acc_Type,
 * runs RECEIV_Design and attaches one result row to the first compressor. The enabled flag,
 * operating point, option and selected types are all read from and written to Calculation.Input.
 * Calculate puts Input.Acc_Type back afterwards, and GetAccessoryTypeList switches Input.Acc_Kind
 * only while the type list is read.
 */
using System;
using System.Collections.Generic;

namespace Tordalio.Accessories
{
    /// <summary>
    /// Liquid receiver: sized by the engine (RECEIV_Design) from the cooling capacity or the refrigerant charge.
    /// </summary>
    public class LiquidReceiver : AccessoryBase
    {
        public override bool Enabled
        {
            get { return Calculation.Input.LiquidReceiverEnabled; }
            set
            {
                // Only a real change writes Input and recalculates; the event is raised after
                // Calculate, so its handlers see results for the new state.
                if (Calculation.Input.LiquidReceiverEnabled != value)
                {
                    Calculation.Input.LiquidReceiverEnabled = value;
                    Calculate();
                    FireOnEnabledEvent();
                }
            }
        }

        public override enAccOpPoints SelectedOpPoint
        {
            get { return Calculation.Input.LiquidReceiverSelectedOpPoint; }
            set { Calculation.Input.LiquidReceiverSelectedOpPoint = value; }
        }

        public override string GetSelectedAccessoryType(int index)
        {
            return Calculation.Input.GetLiquidReceiverSelectedType(index);
        }

        public override void SetSelectedAccessoryType(int index, string type)
        {
            Calculation.Input.SetLiquidReceiverSelectedType(index, type);
        }

        /// <summary>Horizontal or vertical receiver.</summary>
        public override enAccKind Type
        {
            // Any stored kind other than LiqReceiverVert, including an unset one, is reported as
            // horizontal.
            get { return Calculation.Input.LiquidReceiverType == enAccKind.LiqReceiverVert ? enAccKind.LiqReceiverVert : enAccKind.LiqReceiverHoriz; }
        }

        public enLiquidReceiverOption SelectedOption
        {
            get { return Calculation.Input.LiquidReceiverSelectedOption; }
            set { Calculation.Input.LiquidReceiverSelectedOption = value; }
        }

        public override string AccessoryType
        {
            get { return Calculation.User.GetToken("Acc_LR"); }
        }

        public override void Init(CalculationBase calc)
        {
            base.Init(calc);
            // After base.Init the operating point choice is always reset to Auto, whatever Input
            // held before.
            this.SelectedOpPoint = enAccOpPoints.Auto;
        }

        public override List<KeyValuePair<string, string>> GetAccessoryTypeList(string compr)
        {
            List<KeyValuePair<string, string>> ret = base.GetAccessoryTypeList(compr);
            // GetAccTypeList is read while Input.Acc_Kind holds this receiver's kind, then the
            // previous kind is put back; entries with an empty key are dropped.
            enAccKind kind = Calculation.Input.Acc_Kind;
            Calculation.Input.Acc_Kind = Type;
            foreach (KeyValuePair<string, string> kv in Calculation.GetAccTypeList())
                if (kv.Key != "")
                    ret.Add(kv);
            Calculation.Input.Acc_Kind = kind;
            return ret;
        }

        public override void Calculate()
        {
            // CalculateReceiver overwrites Input.Acc_Type with the selected type; the finally
            // block restores the saved value even when the engine call throws.
            string sl = Calculation.Input.Acc_Type;
            try
            {
                base.Calculate();
                // Disabled gives -9001, missing or empty results give -156, and any exception
                // gives -9990 with its message; CombineResult still runs after the first two.
                if (!Enabled)
                    SetErrorAndHints(-9001, "");
                else if (Calculation.Output == null || Calculation.Output.CalcResList.Count == 0)
                    SetErrorAndHints(-156, "");
                else
                    CalculateReceiver();
                CombineResult();
            }
            catch (Exception ex)
            {
                SetErrorAndHints(-9990, ex.Message);
            }
            finally
            {
                Calculation.Input.Acc_Type = sl;
            }
        }

        /// <summary>One receiver for all compressors at the selected (or the largest) operating point.</summary>
        private void CalculateReceiver()
        {
            CalculationInput input = Calculation.Input;
            // Auto keeps the row with the largest Capacity, the first one on a tie; otherwise the
            // last row whose OppointNo equals the enum value modulo 10 wins, e.g. a value of 12
            // selects point 2. With no match the first row is used.
            OpPointResult op = Calculation.Output.CalcResList[0];
            foreach (OpPointResult r in Calculation.Output.CalcResList)
                if (SelectedOpPoint == enAccOpPoints.Auto ? r.Capacity > op.Capacity : r.OppointNo == (int)SelectedOpPoint % 10)
                    op = r;
            // Acc_CapaVol asks for sizing by capacity unless the mass option is chosen. A cooling
            // power above zero overrides the row's capacity, e.g. 0 given and 48.5 at the chosen
            // point gives 48.5.
            bool byMass = SelectedOption == enLiquidReceiverOption.RefrigerantMass;
            input.Acc_CapaVol = !byMass;
            input.Acc_Capa = input.LiquidReceiverCoolingPower > 0 ? input.LiquidReceiverCoolingPower : op.Capacity;
            input.Acc_Vol = input.LiquidReceiverRefrigerantMass;
            input.Acc_CompCount = Compressors.Count;
            input.Acc_Type = GetSelectedAccessoryType(0);
            RECEIV_Design dll = new RECEIV_Design(input, Calculation.Options);
            int err;
            // Invoke(false) skips the trace; an exception becomes the RECEIV_DesignException code,
            // so it goes through SetErrorAndHints like an engine error.
            try { err = dll.Invoke(false); }
            catch (Exception) { err = (int)AccessoryErrors.RECEIV_DesignException; }
            // When SetErrorAndHints returns false, no result row is added.
            if (!SetErrorAndHints(err, dll.ErrorText, dll.Hint1, dll.Hint2, Compressors[0]))
                return;
            AccResultList res = new AccResultList();
            // With no type selected, the engine's o_RcTyp is reported and marked as the
            // recommendation; a selected type is reported as given.
            res.Type = string.IsNullOrEmpty(input.Acc_Type) ? dll.Output.o_RcTyp : input.Acc_Type;
            res.AccCount = 1;
            // Charge is the refrigerant mass from the input, not an engine output.
            res.Charge = input.Acc_Vol;
            res.Error = err;
            res.OppointNo = op.OppointNo;
            res.CRStepNo = op.CRStepNo;
            // The single row belongs to compressor 1 and is titled with the PAR_all token in
            // brackets.
            res.ComprNo = 1;
            res.ComprTitle = "(" + Calculation.User.GetToken("PAR_all") + ")";
            res.IsRecomm = string.IsNullOrEmpty(input.Acc_Type);
            res.RecommText = res.Type;
            res.RecommOpPoint = res.OppointNo;
            Compressors[0].RecommText = res.Type;
            Compressors[0].Result.Add(res);
        }
    }
}
