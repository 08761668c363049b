/*
 * Sizes a water-cooled condenser for each compressor of the main calculation and publishes the
 * candidates as that compressor's accessory results. Calculate walks up to two circuits; for each
 * compressor it finds one operating-point result for the recommendation and one for the chosen
 * point, then CalculateWCC_DLL feeds that point's condenser capacity and temperatures into a
 * design run. The run's candidates go into the WV output, are formatted into the compressor's
 * result buffer, and become its type list, with the first candidate selected. Enabled and
 * SelectedOpPoint read and write the shared calculation input, and Init must run before Calculate
 * because it creates the WV calculation.
 */
using System;
using System.Collections.Generic;

namespace Tordalio.Accessories {
    public class WaterCooledCondenser:AccessoryBase
    {
        /// <summary>
        /// Created only in Init, so it is null until then. One instance serves every compressor,
        /// which is why each compressor's output is copied into its own buffer before the next run
        /// clears it.
        /// </summary>
        private CalculationWV wvcalc;

        public CalculationWV WVCalc{
            get {
                return wvcalc;
            }
        }

        public override bool Enabled{
            get { 
                return Calculation.Input.WaterCooledCondenserEnabled;  
            }
            set {
                // The event fires only on a real change, so assigning the current value raises
                // nothing.
                if (Calculation.Input.WaterCooledCondenserEnabled != value) {
                    Calculation.Input.WaterCooledCondenserEnabled = value;
                    FireOnEnabledEvent(); 
                }
            }
        }

        public override enAccOpPoints SelectedOpPoint {
            get {
                return Calculation.Input.WaterCooledCondenserSelectedOpPoint;  
            }
            set {
                Calculation.Input.WaterCooledCondenserSelectedOpPoint = value;
            }
        }

        public override enAccKind Type {
            get {
                return enAccKind.WCC;
            }
        }

        public override void Init(CalculationBase calc){
            base.Init(calc);

            // The refrigerant is copied here and again before every design run, so later input
            // changes still reach the module.
            wvcalc = new CalculationWV(calc.User);
            wvcalc.Reset();     // the WV module's defaults (water temperatures, fouling)
            WVCalc.Input.Refrigerant = Calculation.Input.Refrigerant;
            // Setting Enabled after base.Init fires the enabled event if the input held false.
            Enabled = true;
            SelectedOpPoint = enAccOpPoints.Design;
        }

        public override string GetSelectedAccessoryType(int index) {
            return Calculation.Input.GetWaterCooledCondenserSelectedType(index);
        }

        public override void SetSelectedAccessoryType(int index, string type) {
            Calculation.Input.SetWaterCooledCondenserSelectedType(index, type);
        }

        public override void Reset(){
            base.Reset();
            SelectedOpPoint = enAccOpPoints.Design;
            CombiResult.Clear();
        }

        public WaterCooledCondenser()
        {
            CombiUse = false; 
        }


        public override string AccessoryType{
            get{
                return Calculation.User.GetToken("FWV_Titel");
            }
        }

        /// <summary>
        /// Clears the selected result for this accessory and 
        /// all compressors and their selected accessory types.
        /// </summary>
		public virtual void ClearResult() {
            foreach (AccessoryCompressor ac in Compressors) {
                ac.AccessoryTypes.Clear();
                ac.ClearResult();
            }

            WVCalc.Output.CalcResList.Clear();
            // Whatever the buffers hold, this call clears and recombines the combined result, and
            // the next line empties it again, so the combined result ends up empty.
            FillSelectedResult(0, 0);
            CombiResult.Clear();
            CombiHint.Clear();
            CombiError.Clear();
        }

        public override void Calculate() {
			base.Calculate();
            // A value of 0 means "take the highest condenser capacity", so Design maps to 0.
            int selop = 0;
            int opno;
            int recommopno;
            int idx;
            double maxcapa = 0;
            int compidx = 0;
            
            if (Enabled){
                try {
                    if (Calculation.Output != null){
                        if (SelectedOpPoint != enAccOpPoints.Design){
                            // Any other enum value, cast to int, is used directly as the operating
                            // point number to match against the results.
                            selop = (int)SelectedOpPoint;
                        }

                        // get numb of circuitsr
                        int numbOfCirc = (Calculation.Input.GetNumbOfCompr(2) > 0 ? 2 : 1);
                        // loop through circuits
                        for (int i = 1; i <= numbOfCirc; i++)
                        {
                            // Circuit 2 is only visited when it has compressors, as tested on the
                            // line above.
                            int numbOfComp = Calculation.Input.GetNumbOfCompr(i);
                            // loop through compressors
                            for (int j = 1; j <= numbOfComp; j++)
                            {
                                // calculate the recommended operating point
                                GetOpPointAndCalcRes(0, i, j, out recommopno, out idx, out maxcapa);
                                // calculate this accessory at the selected operating point
                                GetOpPointAndCalcRes(selop, i, j, out opno, out idx, out maxcapa);
                                CalculateWCC_DLL(opno, idx, compidx, recommopno);
                                // Flat index across circuits: with 2 compressors in circuit 1 and
                                // 3 in circuit 2, the indices run 0 to 4 and circuit 2 starts at
                                // 2. It must match the order of Compressors.
                                compidx++;
                            }
                        }
                    }
                }
                catch (Exception exc){
                    // An exception stops the loop, so the remaining compressors are not
                    // calculated.
                    SetErrorAndHints(-9990, exc.Message);
                }
            }
            else{
                SetErrorAndHints(-9001, "");//no calc
            }
        }

        /// <summary>
        /// Scans the main results for this circuit and compressor at capacity step 1. With selop
        /// &gt; 0 the last entry with that point number wins. With selop 0 a strictly larger
        /// capacity wins, so ties keep the first: capacities 10, 14, 14 at points 1 to 3 give point
        /// 2. Capacities of 0 or less are never picked, and if nothing matches, all outputs stay 0.
        /// </summary>
        public void GetOpPointAndCalcRes(int selop, int circle, int compno, out int opno, out int csresidx, out double maxcapa){
            opno = 0;
            csresidx = 0;
            maxcapa = 0;
            int i = -1;
            foreach (OpPointResult res in Calculation.Output.CalcResList){
                i++;
                if (res.CircleNo == circle && res.ComprNo == compno && res.CapStepNo == 1){
                    if ((selop > 0 && selop == res.OppointNo) || (selop == 0 && res.CapacityCond > maxcapa)){
                        opno = res.OppointNo;
                        maxcapa = res.CapacityCond;
                        csresidx = i;
                    }	
                }
            }
        }

        public virtual void CalculateWCC_DLL(int opno, int csresidx, int cpidx, int recopno) {
            // Clearing first keeps only this compressor's candidates in the list that gets written
            // to its buffer.
            WVCalc.Output.Clear();
            WVCalc.Input.Flags_BIM = (WVCalc.Options.UserGroup == enUserGroup.BIM);
            WVCalc.Input.Flags_OEM = (WVCalc.Options.UserGroup == enUserGroup.OEM);
            WVCalc.Input.Flags_IncludeSubcooler = WVCalc.Options.IncludeSubcooler;
            WVCalc.Input.Flags_PreselCapa = true;

            WVCalc.Input.Refrigerant = Calculation.Input.Refrigerant;
            //calculate capacity at operation performance point
            if (Calculation.Output != null && Calculation.Output.CalcResList.Count > csresidx) {
                WVCalc.Input.Capacity = Calculation.Output.CalcResList[csresidx].CapacityCond;
            } else {
                WVCalc.Input.Capacity = 0D;
                return;
            }


            // calculate the condenser based on the selected compressor                        
            WVCalc.Input.Temp0 = Calculation.Input.GetSelPerOpPoints(opno - 1).Temp0;
            // In PAR mode each operating point has its own condensing temperature; otherwise the
            // single input value is used.
            if (Calculation.Input.ModePAR) {
                WVCalc.Input.TempCond = Calculation.Input.GetSelPerOpPoints(opno - 1).TempCA;
            } else {
                WVCalc.Input.TempCond = Calculation.Input.TempCond;
            }
            WVCalc.Input.TempLiquid = Calculation.Input.TempLiquid;

            LWV_Design oWVDesign = new LWV_Design(WVCalc.Input, WVCalc.Options);
            int erv = 0;
            string errtxt = "";
            try {
                erv = oWVDesign.Invoke();
                if ((erv) < 0) {
                    // The code is negated to build the message key, so -12 gives the key "Err_12"
                    // and the suffix " [12]".
                    errtxt = DataBase.Token("Err_" + (erv * -1).ToString(), WVCalc.Options.Lang);
                    if (oWVDesign.ErrorText != "") {
                        errtxt += ": " + oWVDesign.ErrorText;
                    }
                    errtxt += " [" + (erv * -1).ToString() + "]";
                }
            } catch (Exception exc) {
                // Any exception from the run is reported under this one fixed code.
                erv = -999956;
                errtxt = "Internal Error [" + exc.Message + "]";
            }
            // On an error no candidates are added, so WriteToResultBuffer leaves the buffer empty
            // and FillSelectedResult skips it, and the error set here stays on the compressor.
            if ((erv) < 0) {
                WVCalc.Output.FatalErrorNr = (erv);
                WVCalc.Output.FatalErrorTxt = errtxt;
                Compressors[cpidx].Error = erv;
                Compressors[cpidx].ErrorText = errtxt;
            } else {
                int cnt = 0; //To store to output structure: count results
                foreach (var tdbopdata in oWVDesign.Output.o_Data) {
                    cnt++;
                    var accop = WVCalc.CalculateSingle_myres(tdbopdata, WVCalc.Input, WVCalc.Options, oWVDesign.Hint);
                    // Every candidate is stamped with both the recommended point and the point it
                    // was calculated at.
                    accop.RecommOppointNo = recopno;
                    accop.OppointNo = opno;
                    WVCalc.Output.CalcResList.Add(accop);
                }
            }
            //write calculation results to buffer
            WriteToResultBuffer(cpidx);
            //update the accessory types in the front-end
            GetAccessoryTypeListWCC(cpidx);
            // Index 0 is the first candidate, which is also the one whose label becomes the
            // recommendation text.
            FillSelectedResult(cpidx, 0);
        }

        public virtual void WriteToResultBuffer(int cpidx){
            // If the compressor index is out of range, nothing is written and the old buffer
            // stays.
            if (Compressors.Count > cpidx) {
                Compressors[cpidx].ResultBuffer.Clear();
                foreach (OpPointResult IF in WVCalc.Output.CalcResList) {
                    AccResultList RSLT = new AccResultList();
                    RSLT.Error = (int)IF.ErrorNr;
                    // The compressor number is the 1-based flat index across circuits, not the
                    // number within its circuit.
                    RSLT.ComprNo = cpidx + 1;
                    RSLT.ComprTitle = Compressors[cpidx].CompressorName;
                    RSLT.Type = IF.ComprType;
                    RSLT.SelectText = IF.ComprType;
                    RSLT.OppointNo = IF.OppointNo;
                    RSLT.RecommOpPoint = IF.RecommOppointNo;
                    RSLT.OCPass = IF.PassCnt.ToString("0");
                    // Every row shows the same input capacity; the other values come from each
                    // candidate, with unit labels that depend on the IP unit option.
                    RSLT.WV_QC = Converter.DblStr(WVCalc.Input.Capacity, "A", false) + " " + Converter.Units(enUnits.HeatCapacity, Calculation.Options.IpUnits);
                    RSLT.WV_Qwmax = Converter.DblStr(IF.CapacityMax, "A", false) + " " + Converter.Units(enUnits.HeatCapacity, Calculation.Options.IpUnits);
                    RSLT.OCTWO = IF.TempWaterOut.ToString("0.00") + " " + Converter.Units(enUnits.Temperature, Calculation.Options.IpUnits);
                    RSLT.OCVI = Converter.DblStr(IF.VolFlow, "A", false) + " " + Converter.Units(enUnits.MassAndVolumeFlow, Calculation.Options.IpUnits);
                    RSLT.WV_Volmin = Converter.DblStr(IF.VolFlowMin, "A", false) + " " + Converter.Units(enUnits.MassAndVolumeFlow, Calculation.Options.IpUnits);
                    RSLT.WV_Volmax = Converter.DblStr(IF.VolFlowMax, "A", false) + " " + Converter.Units(enUnits.MassAndVolumeFlow, Calculation.Options.IpUnits);
                    RSLT.WV_WI = Converter.DblStr(IF.FlowSpeedMax, "A", false) + " " + Converter.Units(enUnits.G, Calculation.Options.IpUnits);
                    RSLT.OCDP = Converter.DblStr(IF.PressDrop, "A", false) + " " + Converter.Units(enUnits.Pressure, Calculation.Options.IpUnits);
                    Compressors[cpidx].ResultBuffer.Add(RSLT);
                }
            }
        }

        public virtual void FillSelectedResult(int cpidx, int wccresidx) {
            // If the index is out of range, the compressor's Result and Error are left alone, but
            // the combined result is still rebuilt below.
            if (Compressors.Count > cpidx && Compressors[cpidx].ResultBuffer.Count > wccresidx) {
                Compressors[cpidx].Result.Clear();
                Compressors[cpidx].Result.Add(Compressors[cpidx].ResultBuffer[wccresidx]);
                Compressors[cpidx].Error = Compressors[cpidx].ResultBuffer[wccresidx].Error;
            }

            // Clearing first stops CombineResult from adding to an old combination.
            CombiResult.Clear();
            CombineResult();
        }

        public virtual void GetAccessoryTypeListWCC(int cpidx) {
            int opno = Compressors[cpidx].CircleNo;
            int compno = Compressors[cpidx].ComprNo;

            string bufferr = "";
            List<KeyValuePair<string, string>> typenames = new List<KeyValuePair<string, string>>();
            
            if (WVCalc.Output.CalcResList.Count > 0) {
                foreach (OpPointResult IF in WVCalc.Output.CalcResList) {
                    // A type "X" with 2 passes gives the label "X (2 Pass)". The key is the type
                    // alone, and duplicate keys are kept.
                    string val = IF.ComprType + " (" + IF.PassCnt.ToString() + " Pass)";
                    string key = IF.ComprType;
                    typenames.Add(new KeyValuePair<string, string>(key, val));
                    // Only the first candidate's label is kept, matching index 0 selected by
                    // FillSelectedResult.
                    if (string.IsNullOrEmpty(bufferr)) {
                        bufferr = val;
                    }
                }
            }
            Compressors[cpidx].AccessoryTypes = typenames;
            foreach (AccResultList ARSLT in Compressors[cpidx].ResultBuffer) {
                // This runs after WriteToResultBuffer, so every row already in the buffer gets the
                // same recommendation text.
                ARSLT.RecommText = bufferr;
            }
        }
    }
}
