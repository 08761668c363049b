/*
 * Builds the selection lists and numeric edit fields for a calculation's input form, and writes
 * each chosen or corrected value back into Input. List methods create a result and add entries
 * through a matching _Fill helper. The helper passes a running index by reference and marks
 * NewItemIndex when an entry equals the current Input value; the list method then falls back to a
 * preselected, default or first entry. Edit methods set Min and Max, then call
 * GetEdit_CheckMinMax, which turns on reset when the stored value is out of range. They then
 * either take an SI or IP default through GetEdit_Fill or keep the stored value, before formatting
 * Text and Unit and storing Value back. Several edits read values that other edits store, such as
 * Input.TempCond and Input.TempSuction, so their results depend on which edit ran last.
 */
using System;
using System.Linq;

namespace Tordalio
{
    public partial class CalculationBase
    {
        /// <summary>
        /// Not inherited!
        /// </summary>
        public virtual GetMotorListResult GetMotorList()
        {
            // idx is passed by reference to every GetMotorList_Fill call and is then read as the
            // position of the entry just added, which is how preselidx and defaultidx capture
            // positions.
            GetMotorListResult result = new GetMotorListResult();
            // defaultidx, preselidx and idx start at -1, meaning no entry has been recorded yet.
            int idx = -1;
            int defaultidx = -1;
            int preselidx = -1;
            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;
            // Holds the return code of the BNP_Alt and BNP_Motors invocations; zero means success,
            // and a thrown exception is mapped to a fixed negative code.
            int noerr = 0;
            // Returns early with a single fixed entry, so the priority logic at the end of the
            // method never runs for this case and Input.LastComprType stays untouched.
            if (!Input.Flags_PreselCapa && Input.ModulID == enModulID.twidV14 && Input.Series == enSeries.twsOctagonalrib_CWM_III_EXC)
            {
                // Sonderregel: BQ2761
                GetMotorList_Fill(result, 112, enMotorWindingType.PartWinding, 400, "40S", ref idx);
                defaultidx = idx;
                // Index 0 is the single entry that the call above added.
                result.NewItemIndex = 0;
                result.WarningAutoChange = false;
                // Stores the chosen motor's id, design and voltage in Input so that later
                // calculations use it.
                Input.MotorID = result.Data[result.NewItemIndex].motorid;
                Input.MotorDesign = result.Data[result.NewItemIndex].design;
                Input.MotorVoltage = result.Data[result.NewItemIndex].voltage;
                return result;
            }

            // Set only for module twidXX when the LT or MT stage has a power control type other
            // than None; it lets that module join the single-motor branch below.
            bool co2optapprovals = false;
            if (Input.ModulID == enModulID.twidXX)
            {
                // The array is indexed by the numeric value of the CO2 step enum.
                if (Input.PowerCtrlTypeAry[(int)enCO2Step.LT] != enPowCtrlType.None ||
                    Input.PowerCtrlTypeAry[(int)enCO2Step.MT] != enPowCtrlType.None)
                {
                    co2optapprovals = true;
                }
            }
            // CWM_II_Exp:
            if ((Input.ModulID == enModulID.twidV14 && Input.Series == enSeries.twsOctagonalrib_CWH_EXC) ||
                (Input.ModulID == enModulID.twidB04 && Input.PowerCtrlType == enPowCtrlType.DirectSpeedcontrol) ||
                (Input.ModulID == enModulID.twidC06 && Input.PowerCtrlType == enPowCtrlType.DirectSpeedcontrol) ||
                (Input.ModulID == enModulID.twidD06 && Input.PowerCtrlType == enPowCtrlType.DirectSpeedcontrol) ||
                (Input.ModulID == enModulID.twidE06 && Input.PowerCtrlType == enPowCtrlType.DirectSpeedcontrol) ||
                (Input.ModulID == enModulID.twidXX && co2optapprovals))
            {
                // The single-motor branch adds one entry per frequency. pow50Hz is 400 for V14
                // with series CWH_EXC and 460 otherwise, and it is passed only in the 60 Hz case.
                // For example, B04 with direct speed control at 60 Hz yields motor 200 at 460 V.
                int pow50Hz = Input.ModulID == enModulID.twidV14 && Input.Series == enSeries.twsOctagonalrib_CWH_EXC ? 400 : 460;

                // Only 50 Hz and 60 Hz add an entry here. Other frequencies leave Data empty, so
                // the final block picks index 0 and does not update Input.
                switch (Input.PowerFrequence)
                {
                    case enPowerFrequence.twfreq50Hz:
                        GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 400, "", ref idx);
                        break;
                    case enPowerFrequence.twfreq60Hz:
                        GetMotorList_Fill(result, 200, enMotorWindingType.Roth, pow50Hz, "", ref idx);
                        break;
                }
            }
            else if (Input.ModePAR || Input.ModeEER || Input.ModulID == enModulID.twidXX) // twidXX for CO2 (Booster)
            {
                // A module twidXX reaches this branch only when co2optapprovals was false. Each
                // frequency adds a fixed voltage list and marks one entry in preselidx, so that
                // entry wins at the end with WarningAutoChange set.
                switch (Input.PowerFrequence)
                {
                    case enPowerFrequence.twfreq50Hz:
                        if (Input.ModulID == enModulID.twidE06)
                        {
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 200, "", ref idx);
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 380, "", ref idx);
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 400, "", ref idx);
                            preselidx = idx;
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 500, "", ref idx);
                        }
                        else
                        {
                            // Here preselidx becomes 2, because the 400 V entry is the third one
                            // added: 200 at index 0, 230 at 1, 400 at 2.
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 200, "", ref idx);
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 230, "", ref idx);
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 400, "", ref idx);
                            preselidx = idx;
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 420, "", ref idx);
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 500, "", ref idx);
                            GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 690, "", ref idx);
                        }
                        break;
                    case enPowerFrequence.twfreq60Hz:
                        // At 60 Hz the 460 V entry is the fourth one added, so preselidx becomes
                        // 3.
                        GetMotorList_Fill(result, 200, enMotorWindingType.Roth, 200, "", ref idx);
                        GetMotorList_Fill(result, 200, enMotorWindingType.Roth, 230, "", ref idx);
                        GetMotorList_Fill(result, 200, enMotorWindingType.Roth, 380, "", ref idx);
                        GetMotorList_Fill(result, 200, enMotorWindingType.Roth, 460, "", ref idx);
                        preselidx = idx;
                        GetMotorList_Fill(result, 200, enMotorWindingType.Roth, 575, "", ref idx);
                        break;
                    case enPowerFrequence.twfreq273Hz:
                        // There is a single entry and no preselection, so the choice falls to
                        // NewItemIndex, then defaultidx, then index 0.
                        GetMotorList_Fill(result, 300, enMotorWindingType.Roth, 400, "", ref idx);
                        break;
                    case enPowerFrequence.twfreq333Hz:
                        // For E06 the 460 V entry lands at index 3 of five. In the else branch it
                        // lands at index 1 of three.
                        if (Input.ModulID == enModulID.twidE06)
                        {
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 208, "", ref idx);
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 230, "", ref idx);
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 380, "", ref idx);
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 460, "", ref idx);
                            preselidx = idx;
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 575, "", ref idx);
                        }
                        else
                        {
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 230, "", ref idx);
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 460, "", ref idx);
                            preselidx = idx;
                            GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 575, "", ref idx);
                        }
                        break;
                }
            }
            else if (Input.Flags_PreselCapa)
            {
                // With capacity preselection on, each frequency offers exactly one motor and
                // nothing is preselected.
                switch (Input.PowerFrequence)
                {
                    case enPowerFrequence.twfreq50Hz:
                        GetMotorList_Fill(result, 100, enMotorWindingType.Roth, 400, "", ref idx);
                        break;
                    case enPowerFrequence.twfreq60Hz:
                        GetMotorList_Fill(result, 200, enMotorWindingType.Roth, 460, "", ref idx);
                        break;
                    case enPowerFrequence.twfreq273Hz:
                        GetMotorList_Fill(result, 300, enMotorWindingType.Roth, 400, "", ref idx);
                        break;
                    case enPowerFrequence.twfreq333Hz:
                        GetMotorList_Fill(result, 400, enMotorWindingType.Roth, 460, "", ref idx);
                        break;
                }
            }
            else
            {
                // The bnp_ fields hold the previously used motor returned by BNP_Alt. A motor id
                // of 0 means there is no such motor, and the preselection check below then never
                // matches.
                int bnp_motorid = 0;
                enMotorWindingType bnp_design = enMotorWindingType.Roth;
                int bnp_volt = 0;

                // The previous motor is looked up only for a real stored motor id that is none of
                // the fixed ids 100, 200, 300 or 400 used above, and only while a last compressor
                // type is recorded.
                if (Input.MotorID > 0 &&
                    Input.MotorID != 100 && Input.MotorID != 200 && Input.MotorID != 300 && Input.MotorID != 400 &&
                    Input.LastComprType != "")
                {
                    BNP_Alt Alt = new BNP_Alt(Input, Options);
                    try { noerr = Alt.Invoke(false); }
                    catch (Exception) { noerr = -99001; }
                    // When BNP_Alt fails, the bnp_ fields keep their initial values. noerr is then
                    // overwritten by the Motors call, so the BNP_Alt failure never reaches
                    // ErrorCode.
                    if (noerr == 0)
                    {
                        bnp_motorid = Alt.AltMotorId;
                        bnp_design = Alt.AltMotorDesign;
                        bnp_volt = Alt.AltVoltage;
                    }
                }

                // The motor list comes from BNP_Motors; any exception it throws becomes code
                // -99002 and is handled in the else branch.
                BNP_Motors Motors = new BNP_Motors(Input, Options);
                try { noerr = Motors.Invoke(false); }
                catch (Exception) { noerr = -99002; }
                if (noerr == 0)
                {
                    foreach (BNPMotorsData dat in Motors.Data)
                    {
                        GetMotorList_Fill(result, dat.motorid, dat.design, dat.opVolt, dat.motorCode, ref idx);
                        // StandardMotorIndex is compared one-based against the zero-based idx. For
                        // example, a StandardMotorIndex of 3 makes the entry added at idx 2 the
                        // default.
                        if (idx == Motors.StandardMotorIndex - 1)
                            defaultidx = Motors.StandardMotorIndex - 1;
                        // Id, design and voltage must all equal the previous motor's values. If
                        // several entries match, the last one sets preselidx.
                        if (bnp_motorid > 0 && dat.motorid == bnp_motorid && dat.design == bnp_design && dat.opVolt == bnp_volt)
                        {
                            preselidx = idx;
                        }
                    }
                }
                else
                {
                    // The message key is built from the absolute code. For example, -99002 looks
                    // up token "Err_99002" and appends " [99002]". MotorID is cleared, and because
                    // Data stays empty the final block leaves it at 0.
                    result.ErrorCode = noerr;
                    result.ErrorText = DataBase.Token("Err_" + Math.Abs(noerr).ToString(), Options.Lang) + " [" + (noerr * -1).ToString() + "]";
                    Input.MotorID = 0;
                }
            }

            // Priority order is: the preselected entry, then a non-negative NewItemIndex already
            // present in the result, then the standard motor, then index 0. Every choice except
            // the NewItemIndex one flags WarningAutoChange.
            if (preselidx >= 0) // Letzen verwendeten Motor bevorzugen
            {
                result.NewItemIndex = preselidx;
                result.WarningAutoChange = true;
                // Clearing LastComprType makes the condition before BNP_Alt false on later calls
                // until a compressor type is recorded again.
                input.LastComprType = ""; // Nur beim ersten mal beachten
            }
            else if (result.NewItemIndex >= 0)
            {
                result.NewItemIndex = result.NewItemIndex;
                result.WarningAutoChange = false;
            }
            else if (defaultidx >= 0)
            {
                result.NewItemIndex = defaultidx; // Standardmotor bevorzugen
                result.WarningAutoChange = true;
            }
            else
            {
                result.NewItemIndex = 0;
                result.WarningAutoChange = true;
            }
            // Input is written only when the chosen index exists; an empty list leaves the motor
            // fields as they are.
            if (result.Data.Count > result.NewItemIndex)
            {
                Input.MotorID = result.Data[result.NewItemIndex].motorid;
                Input.MotorDesign = result.Data[result.NewItemIndex].design;
                Input.MotorVoltage = result.Data[result.NewItemIndex].voltage;
            }
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        protected virtual void GetCoolingMethodList_Fill(GetCoolingMethodListResult result, enAdditionalCooling coolmeth, ref int curridx)
        {
            // Increments before adding, so a counter starting at -1 gives the new entry its
            // zero-based position. The display text is the language token "SEL_CoolingMethod_"
            // plus the enum name. If several entries match Input.CoolingMethod, the last one sets
            // NewItemIndex.
            curridx++;
            GetCoolingMethodListResult.coolingmethoddata dat = new GetCoolingMethodListResult.coolingmethoddata();
            dat.text = DataBase.Token("SEL_CoolingMethod_" + coolmeth.ToString(), Options.Lang);
            dat.type = coolmeth;
            result.Data.Add(dat);
            if (Input.CoolingMethod == dat.type)
                result.NewItemIndex = curridx;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual GetCoolingMethodListResult GetCoolingMethodList()
        {
            // The base returns an empty result; the method is virtual.
            return new GetCoolingMethodListResult();
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual GetExternalOilCoolingMethodListResult GetExternalOilCoolingMethodList()
        {
            return new GetExternalOilCoolingMethodListResult();
        }

        /// <summary>
        /// Inherited
        /// </summary>
        protected virtual void GetSubcMethodList_Fill(GetSubcMethodListResult result, enSubcMethod scmeth, ref int curridx)
        {
            // Uses the same pattern as the cooling method helper: pre-increment, a token-based
            // label, and NewItemIndex set on a match with Input.SubcMethod.
            curridx++;
            GetSubcMethodListResult.subcmethoddata dat = new GetSubcMethodListResult.subcmethoddata();
            dat.text = DataBase.Token("SEL_SubcMethod_" + scmeth.ToString(), Options.Lang);
            dat.type = scmeth;
            result.Data.Add(dat);
            if (Input.SubcMethod == dat.type)
                result.NewItemIndex = curridx;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual GetSubcMethodListResult GetSubcMethodList(bool reset = true)
        {
            return new GetSubcMethodListResult();
        }

        /// <summary>
        /// Not inherited !
        /// </summary>
        protected virtual void GetCalcMethodList_Fill(GetCalcMethodListResult result, enCalcMethod cmeth, ref int curridx)
        {
            // Uses the same pattern, keyed by "SEL_CalcMethod_" and matched against
            // Input.CalcMethod.
            curridx++;
            GetCalcMethodListResult.calcmethoddata dat = new GetCalcMethodListResult.calcmethoddata();
            dat.text = DataBase.Token("SEL_CalcMethod_" + cmeth.ToString(), Options.Lang);
            dat.type = cmeth;
            result.Data.Add(dat);
            if (Input.CalcMethod == dat.type)
                result.NewItemIndex = curridx;
        }

        /// <summary>
        /// Not inherited!
        /// </summary>
        public virtual GetCalcMethodListResult GetCalcMethodList(bool reset = false)
        {
            // Unlike the edit methods, reset defaults to false here, so the current method is kept
            // whenever it appears in the list.
            GetCalcMethodListResult result = new GetCalcMethodListResult();
            int idx = -1;
            int defaultidx = -1;
            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            // With neither PAR nor EER mode on, only the design method is offered, at index 0, and
            // it is the default.
            if (!Input.ModePAR && !Input.ModeEER)
            {
                GetCalcMethodList_Fill(result, enCalcMethod.twoDesign, ref idx);
                defaultidx = idx;
            }

            // PAR without EER offers four methods, with design at index 0 as the default.
            if (Input.ModePAR && !Input.ModeEER)
            {
                GetCalcMethodList_Fill(result, enCalcMethod.twoDesign, ref idx);
                defaultidx = idx;
                GetCalcMethodList_Fill(result, enCalcMethod.twoLowSideDesign, ref idx);
                GetCalcMethodList_Fill(result, enCalcMethod.twoDesignOil, ref idx);
                GetCalcMethodList_Fill(result, enCalcMethod.twoLowSideDesignOil, ref idx);
            }

            // EER mode, whether or not PAR is set, offers ESEER, IPLV and the non-Tordalio
            // selection. The default is ESEER at index 0, or IPLV at index 1 for the IP unit
            // system.
            if (Input.ModeEER)
            {
                GetCalcMethodList_Fill(result, enCalcMethod.ESEER, ref idx);
                defaultidx = idx;
                GetCalcMethodList_Fill(result, enCalcMethod.IPLV, ref idx);
                if (Options.UnitSystem == enUnitSystem.IP)
                    defaultidx = idx;
                GetCalcMethodList_Fill(result, enCalcMethod.twoSelectionNonTordalio, ref idx);
            }
            // Warns when the current method does not suit the unit system: ESEER with IP gives
            // -10001, and IPLV with SI gives -10002. The text ends in "<br>" for HTML display.
            if ((Input.CalcMethod == enCalcMethod.ESEER) && (Options.UnitSystem == enUnitSystem.IP))
            {
                result.WarningCode = -10001;
                result.WarningText = DataBase.Token("PAR_ChangeToSI", Options.Lang) + "<br>";
            }
            if ((Input.CalcMethod == enCalcMethod.IPLV) && (Options.UnitSystem == enUnitSystem.SI))
            {
                result.WarningCode = -10002;
                result.WarningText = DataBase.Token("PAR_ChangeToIP", Options.Lang) + "<br>";
            }
            // The single | evaluates both bool operands but gives the same result as ||. For
            // example, in PAR mode with CalcMethod ESEER nothing matches, so index 0 (design) is
            // chosen and WarningAutoChange is set.
            if (result.NewItemIndex < 0 | reset)
            {
                result.NewItemIndex = defaultidx;
                result.WarningAutoChange = true;
            }
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        protected virtual void GetUsageTypeList_Fill(GetUsageTypeListResult result, enUsageType utype, ref int curridx)
        {
            // Uses the same pattern, keyed by "SEL_UsageType_" and matched against
            // Input.UsageType.
            curridx++;
            GetUsageTypeListResult.usagetypedata dat = new GetUsageTypeListResult.usagetypedata();
            dat.text = DataBase.Token("SEL_UsageType_" + utype.ToString(), Options.Lang);
            dat.type = utype;
            result.Data.Add(dat);
            if (Input.UsageType == dat.type)
                result.NewItemIndex = curridx;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual GetUsageTypeListResult GetUsageTypeList(bool reset = true)
        {
            return new GetUsageTypeListResult();
        }

        /// <summary>
        /// Inherited
        /// </summary>
        protected virtual void GetCapacityRegulationList_Fill(GetCapacityRegulationListResult result, float crstep, ref int curridx)
        {
            // The label is the number plus "%"; float.ToString follows the current culture, so
            // 37.5 may show as "37,5%". Matching uses exact float equality with Input.CapReg.
            curridx++;
            GetCapacityRegulationListResult.capregdata dat = new GetCapacityRegulationListResult.capregdata();
            dat.text = crstep.ToString() + "%";
            dat.value = crstep;
            result.Data.Add(dat);
            if (Input.CapReg == dat.value)
                result.NewItemIndex = curridx;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual GetCapacityRegulationListResult GetCapacityRegulationList()
        {
            return new GetCapacityRegulationListResult();
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual CheckResult GetCapacityRadio(bool reset = true)
        {
            // The radio's value simply mirrors Input.Flags_PreselCapa, and it is always visible
            // and enabled.
            CheckResult result = new CheckResult();
            result.Visible = true;
            result.Enabled = true;
            result.Value = Input.Flags_PreselCapa;
            return result;
        }

        /// <summary>
        /// This helper can only switch reset on, never off. Bounds are inclusive, so with Min 0 and
        /// Max 100 a value of 100 is kept and 120 forces a reset with WarningAutoChange. Callers
        /// set Min and Max before calling it.
        /// </summary>
        protected virtual void GetEdit_CheckMinMax(EditResult result, ref bool reset, double chkvalue)
        {
            // Auf Wertebereich prüfen:
            if (!reset)
            {
                if (chkvalue < result.Min || chkvalue > result.Max)
                {
                    reset = true;
                    result.WarningAutoChange = true;
                }
            }
        }

        /// <summary>
        /// Chooses the SI or IP default by Input.Flags_IPUnits, and sets only Value; callers fill
        /// in Text and Unit.
        /// </summary>
        protected virtual void GetEdit_Fill(EditResult result, double valueSI, double valueIP)
        {
            if (Input.Flags_IPUnits == false)
                result.Value = valueSI;
            else
                result.Value = valueIP;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetWaterConcEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual double GetCapacityEdit_CapaSI()
        {
            // Capacity default for SI units, used by GetCapacityEdit when it resets.
            return 50;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual double GetCapacityEdit_CapaIP()
        {
            // Capacity default for IP units, used by GetCapacityEdit when it resets.
            return 200;
        }


        /// <summary>
        /// Not inherited!
        /// </summary>
        public virtual EditResult GetCapacityEdit(bool reset = true)
        {
            // When capacity preselection is on, an out-of-range or zero capacity is replaced by
            // the default; for example, 0 becomes 50 in SI. When it is off, the field is disabled
            // and shows Input.Capacity without a range check or Text.
            EditResult result = new EditResult();
            result.Min = 0;
            result.Max = 10000;
            if (Input.Flags_PreselCapa)
            {
                GetEdit_CheckMinMax(result, ref reset, Input.Capacity);
                // A zero capacity counts as unset and forces a reset, but unlike an out-of-range
                // value it does not set WarningAutoChange.
                if (Input.Capacity == 0)
                    reset = true;
                if (reset == true)
                {
                    GetEdit_Fill(result, GetCapacityEdit_CapaSI(), GetCapacityEdit_CapaIP());
                }
                else
                {
                    result.Value = Input.Capacity;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
            }
            else
            {
                result.Enabled = false;
                result.Value = Input.Capacity;
            }
            result.Unit = Units(enUnits.wtUnitQ);
            // Stores the shown value back, so a reset replaces the stored capacity.
            Input.Capacity = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTempCondEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTempAmbientEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetCondPressEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Not inherited!
        /// </summary>
        public virtual EditResult GetCondTempCapEdit(bool reset = true)
        {
            // Both modes store into Input.TempCond. Temperature mode allows -200..200 with a
            // default of 40 SI or 105 IP; capacity mode allows 0..1000 with a default of 100 in
            // either system.
            EditResult result = new EditResult();
            if (Input.CondTempCapMode == enCondTempCapMode.CondTemp)
            {
                result.Min = -200;
                result.Max = 200;
                GetEdit_CheckMinMax(result, ref reset, Input.TempCond);
                if (reset == true)
                {
                    GetEdit_Fill(result, 40, 105);
                }
                else
                {
                    result.Value = Input.TempCond;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitT);
            }
            // Because the ranges differ, a negative condensing temperature is reset to 100 when
            // the mode switches to capacity.
            if (Input.CondTempCapMode == enCondTempCapMode.CondCap)
            {
                result.Min = 0;
                result.Max = 1000;
                GetEdit_CheckMinMax(result, ref reset, Input.TempCond);
                if (reset == true)
                {
                    GetEdit_Fill(result, 100, 100);
                }
                else
                {
                    result.Value = Input.TempCond;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitQ);
            }
            // If neither mode matched, TempCond receives the Value of a freshly created
            // EditResult.
            Input.TempCond = result.Value;
            return result;
        }


        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetWaterOutTempVolEdit(bool reset = true)
        {
            // In temperature mode with capacity preselection, the field is disabled and forced to
            // the default of 31 SI or 90 IP without a range check.
            EditResult result = new EditResult();
            result.Enabled = true;
            if (Input.WaterOutTempVolMode == enWaterOutTempVolMode.WaterOutTemp)
            {
                result.Min = -200;
                result.Max = 200;
                if (!Input.Flags_PreselCapa)
                {
                    GetEdit_CheckMinMax(result, ref reset, Input.WaterOutTempVol);
                    if (reset == true)
                    {
                        GetEdit_Fill(result, 31, 90);
                    }
                    else
                    {
                        result.Value = Input.WaterOutTempVol;
                    }
                }
                else
                {
                    result.Enabled = false;
                    GetEdit_Fill(result, 31, 90);
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitT);
            }
            // In volume flow mode the upper bound depends on Input.Flags_IPUnits: 35315 for IP or
            // 1000 otherwise.
            if (Input.WaterOutTempVolMode == enWaterOutTempVolMode.VolumeFlow)
            {
                result.Min = 0;
                result.Max = Input.Flags_IPUnits ? 35315 : 1000;
                GetEdit_CheckMinMax(result, ref reset, Input.WaterOutTempVol);
                if (reset == true)
                {
                    // A positive WaterOutTempVol2 is used once and then zeroed. For example, with
                    // WaterOutTempVol2 at 12 and a stored 2000 in SI, the range check forces a
                    // reset, the value becomes 12, and WaterOutTempVol2 becomes 0.
                    if (Input.WaterOutTempVol2 > 0)
                    {
                        result.Value = Input.WaterOutTempVol2;
                        Input.WaterOutTempVol2 = 0;
                    }
                    else
                    {
                        GetEdit_Fill(result, 10, 350);
                    }
                }
                else
                {
                    result.Value = Input.WaterOutTempVol;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitDensityMW);
            }
            Input.WaterOutTempVol = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual double GetTempLiquidEdit_relSI()
        {
            // Relative liquid offset for SI; the base returns 0 and the method is virtual.
            return 0;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual double GetTempLiquidEdit_relIP()
        {
            // Relative liquid offset for IP; the base returns 0.
            return 0;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTempLiquidEdit(bool reset = true)
        {
            EditResult result = new EditResult();

            // For heat pumps outside EER mode, users who are neither Engineer nor GC_Coolselector
            // get a disabled field and a zeroed TempLiquid on modules A08, D06 and F06. Zero is
            // inside the subcooling range, so that value is not reset later.
            if ((Input.OpMode == enOpMode.twopHeatPump) && (!Input.ModeEER))
            {
                if (Options.UserGroup != enUserGroup.Engineer)
                {
                    if (Options.UserGroup != enUserGroup.GC_Coolselector)
                    {
                        if ((Input.ModulID == enModulID.twidA08) || (Input.ModulID == enModulID.twidD06) || (Input.ModulID == enModulID.twidF06))
                        {
                            result.Enabled = false;
                            Input.TempLiquid = 0;
                        }
                    }
                }
            }

            // The CO2 module narrows the maximum to 20 SI or 30 IP, chosen by Options.IpUnits, and
            // enables the field again.
            if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling || Input.LiqTempMode == enLiqTempMode.PREDEF)   // PREDEF: the subcooling WV presets
            {
                result.Min = 0;
                result.Max = 100;
                if (Input.ModulID == enModulID.twidCO2)
                {
                    result.Max = Options.IpUnits ? 30 : 20;
                    result.Enabled = true;
                }
                GetEdit_CheckMinMax(result, ref reset, Input.TempLiquid);
                if (reset == true)
                {
                    GetEdit_Fill(result, GetTempLiquidEdit_relSI(), GetTempLiquidEdit_relIP());
                }
                else
                {
                    if (Input.ModulID == enModulID.twidCO2)
                    {
                        result.Value = Input.TempLiquid;
                    }
                    else
                    {
                        // Outside CO2, a field that was disabled earlier shows 0 instead of the
                        // stored value.
                        result.Value = result.Enabled ? Input.TempLiquid : 0;
                    }
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitdT);
            }
            // The reset value subtracts the relative offset from Input.TempCond, so it depends on
            // the condensing value stored earlier. For example, TempCond 40 with an SI offset of 5
            // gives 35. This branch picks SI or IP by Options.UnitSystem.
            if (Input.LiqTempMode == enLiqTempMode.twltTCritical)
            {
                result.Min = -200;
                result.Max = 200;
                GetEdit_CheckMinMax(result, ref reset, Input.TempLiquid);
                if (reset == true)
                {
                    // Stufenabkühlung ( TL = TTC - dT )
                    if (Options.UnitSystem == enUnitSystem.SI)
                        result.Value = Input.TempCond - GetTempLiquidEdit_relSI();
                    else
                        result.Value = Input.TempCond - GetTempLiquidEdit_relIP();
                }
                else
                {
                    result.Value = Input.TempLiquid;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitT);
            }
            if (Input.LiqTempMode == enLiqTempMode.LiquidTemp)
            {
                result.Min = -200;
                result.Max = 200;
                GetEdit_CheckMinMax(result, ref reset, Input.TempLiquid);
                if (reset == true)
                {
                    // Liquid temperature default: 25 in SI or 75 in IP.
                    GetEdit_Fill(result, 25, 75);
                }
                else
                {
                    result.Value = Input.TempLiquid;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitT);
            }

            // If no mode matched, TempLiquid receives the Value of a freshly created EditResult.
            Input.TempLiquid = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual bool CheckTempLiquWCC(out string errtxt)
        {
            // Only module A08 is checked; every other module passes. The check requires tl to lie
            // within 1..5 K inclusive, and errtxt always holds "1 .. 5K" for A08, whether the
            // check passes or fails.
            errtxt = "";
            if (Input.ModulID == enModulID.twidA08)
            {
                double tl = Input.TempLiquid;
                if (Input.LiqTempMode == enLiqTempMode.twltTCritical)
                {
                    // In the critical mode tl is the difference between a reference temperature
                    // and TempLiquid. In PAR mode the reference is the first entry of
                    // SelPerOpPoints, which must therefore hold at least one point. For example,
                    // 40 minus 37 gives 3, which passes.
                    tl = (Input.ModePAR ? Input.SelPerOpPoints[0].TempCA : Input.TempCond) - Input.TempLiquid;
                }
                double min = (double)1.0;
                double max = (double)5.0;
                errtxt = min.ToString("0") + " .. " + max.ToString("0") + "K";
                if ((tl >= min) && (tl <= max))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual double GetTempLiquidSubcEdit_relSI()
        {
            // Relative liquid subcooling offset for SI; the base returns 0.
            return 0;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual double GetTempLiquidSubcEdit_relIP()
        {
            // Relative liquid subcooling offset for IP; the base returns 0.
            return 0;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTempLiquidSubcEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            // Uses the same mode structure as GetTempLiquidEdit, but stores into
            // Input.TempLiquidSubc.
            if (Input.LiqTempSubcMode == enLiqTempSubcMode.LiquidSubcSC)
            {
                result.Min = 0;
                result.Max = 100;
                GetEdit_CheckMinMax(result, ref reset, Input.TempLiquidSubc);
                if (reset == true)
                {
                    GetEdit_Fill(result, GetTempLiquidSubcEdit_relSI(), GetTempLiquidSubcEdit_relIP());
                }
                else
                {
                    result.Value = Input.TempLiquidSubc;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitdT);
            }
            if (Input.LiqTempSubcMode == enLiqTempSubcMode.twltsTCritical)
            {
                result.Min = -200;
                result.Max = 200;
                GetEdit_CheckMinMax(result, ref reset, Input.TempLiquidSubc);
                if (reset == true)
                {
                    // The default is TempCond minus the relative offset, chosen by
                    // Options.UnitSystem, so it follows the condensing temperature stored earlier.
                    if (Options.UnitSystem == enUnitSystem.SI)
                        result.Value = Input.TempCond - GetTempLiquidSubcEdit_relSI();
                    else
                        result.Value = Input.TempCond - GetTempLiquidSubcEdit_relIP();
                }
                else
                {
                    result.Value = Input.TempLiquidSubc;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitT);
            }
            // With no subcooling, the field is disabled, shows blank text and stores 0.
            if (Input.LiqTempSubcMode == enLiqTempSubcMode.twltsNone)
            {
                result.Min = 0;
                result.Max = 100;
                result.Enabled = false;
                result.Value = 0;
                result.Text = "   ";
                result.Unit = "";
            }
            if (Input.LiqTempSubcMode == enLiqTempSubcMode.LiquidTempSC)
            {
                result.Min = 0;
                result.Max = 100;
                GetEdit_CheckMinMax(result, ref reset, Input.TempLiquidSubc);
                if (reset == true)
                {
                    // The default for LiquidTempSC is 5 in SI or 9 in IP, within 0..100.
                    GetEdit_Fill(result, 5, 9);
                }
                else
                {
                    result.Value = Input.TempLiquidSubc;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitdT);
            }

            Input.TempLiquidSubc = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTempDiffCondEdit(bool reset = true)
        {
            // The default depends on Input.UsageType: 10 SI or 15 IP for ChillerAC, and 5 SI or 10
            // IP otherwise.
            EditResult result = new EditResult();
            result.Min = 0;
            result.Max = 100;
            GetEdit_CheckMinMax(result, ref reset, Input.TempDiffCond);
            if (reset == true)
            {
                if (Input.UsageType == enUsageType.ChillerAC)
                {
                    GetEdit_Fill(result, 10, 15);
                }
                else
                {
                    GetEdit_Fill(result, 5, 10);
                }
            }
            else
            {
                result.Value = Input.TempDiffCond;
            }
            result.Text = Dbl2Str(result.Value, -1, true);
            result.Unit = Units(enUnits.wtUnitdT);
            Input.TempDiffCond = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTempDiffSubcEdit(bool reset = true)
        {
            // The field starts disabled and blank. Only air-temperature subcooling enables it, and
            // only then is Input.TempDiffSubc written; other methods leave the stored value
            // untouched.
            EditResult result = new EditResult();
            result.Min = 0;
            result.Max = 100;
            result.Enabled = false;
            result.Value = 0;
            result.Text = "   ";
            result.Unit = "";
            if (Input.SubcMethod == enSubcMethod.twscAirTemp)
            {
                result.Enabled = true;
                result.Unit = Units(enUnits.wtUnitdT);
                result.Min = 0;
                result.Max = 100;
                GetEdit_CheckMinMax(result, ref reset, Input.TempDiffSubc);
                if (reset == true)
                {
                    GetEdit_Fill(result, 2, 2);
                }
                else
                {
                    result.Value = Input.TempDiffSubc;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitdT);
                Input.TempDiffSubc = result.Value;
            }
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual double GetTempSuctionEdit_Value(bool abs, bool si)
        {
            // abs selects an absolute suction temperature default, and otherwise a superheat
            // default; si selects the unit system. Checks run in order and the first match wins.
            // For example, A08 in EER mode with R134a gives a superheat of 5 from the first check.
            if (abs)
            {
                if ((Input.ModulID == enModulID.twidA08) || (Input.ModulID == enModulID.twidE06))
                {
                    if (Input.ModeEER)
                    {
                        if (!si) return 60;
                        return 15;
                    }
                }

                if (!si) return 65;
                return 20;
            }
            else
            {
                if ((Input.ModulID == enModulID.twidA08) || (Input.ModulID == enModulID.twidE06))
                {
                    if (Input.ModeEER)
                    {
                        if (!si) return 10;
                        return 5;
                    }
                }

                // Applies only when the inherited module is B04 and the refrigerant is the
                // fluid-operating value; it gives 10 SI or 20 IP.
                if ((InheritedModule == enModulID.twidB04) && (Input.Refrigerant == enRef.twrRefFluidOperating))
                {
                    if (!si) return 20;
                    return 10;
                }

                if (Input.Refrigerant == enRef.R134a)
                {
                    if (!si) return 10;
                    return 5;
                }
                if (!si) return 20;
                return 10;
            }
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual bool GetTempSuctionEdit_Reset(bool reset)
        {
            // Virtual; the base returns the argument unchanged, so the result of the range check
            // decides.
            return reset;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetTempSuctionEdit(bool reset = true)
        {
            // For the CO2 inherited module, the value is read per stage from TempSuctionArray at
            // index co2step instead of from TempSuction.
            EditResult result = new EditResult();
            double tmpSuction = Input.TempSuction;
            if (InheritedModule == enModulID.CO2)
                tmpSuction = Input.TempSuctionArray[(int)co2step];

            // Superheat mode uses 0..100 and GetTempSuctionEdit_Value with abs false.
            if (Input.SucTempMode == enSucTempMode.SuctionSuperheat)
            {
                result.Min = 0;
                result.Max = 100;
                GetEdit_CheckMinMax(result, ref reset, tmpSuction);
                if (GetTempSuctionEdit_Reset(reset))
                {
                    GetEdit_Fill(result, GetTempSuctionEdit_Value(false, true), GetTempSuctionEdit_Value(false, false));
                    tmpSuction = result.Value;
                }
                else
                {
                    result.Value = tmpSuction;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitdT);
            }
            // Absolute mode uses -200..200 and GetTempSuctionEdit_Value with abs true.
            if (Input.SucTempMode == enSucTempMode.SuctionTemp)
            {
                result.Min = -200;
                result.Max = 200;
                GetEdit_CheckMinMax(result, ref reset, tmpSuction);
                if (GetTempSuctionEdit_Reset(reset))
                {
                    GetEdit_Fill(result, GetTempSuctionEdit_Value(true, true), GetTempSuctionEdit_Value(true, false));
                    tmpSuction = result.Value;
                }
                else
                {
                    result.Value = tmpSuction;
                }
                result.Text = Dbl2Str(result.Value, -1, true);
                result.Unit = Units(enUnits.wtUnitT);
            }

            if (InheritedModule == enModulID.CO2)
            {
                // Fetches the array, changes one stage and assigns the array back, so the property
                // setter runs. For CO2, tmpSuction changes only on reset, so a stored value is
                // written back unchanged.
                double[] tmp = Input.TempSuctionArray;
                tmp[(int)co2step] = tmpSuction;
                Input.TempSuctionArray = tmp;
            }
            else
            {
                Input.TempSuction = result.Value;
            }
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetWaterInTempEdit(bool reset = true)
        {
            // The water inlet range is -100..200, with a default of 25 SI or 80 IP.
            EditResult result = new EditResult();
            result.Min = -100;
            result.Max = 200;
            GetEdit_CheckMinMax(result, ref reset, Input.WaterInTemp);
            if (reset == true)
            {
                GetEdit_Fill(result, 25, 80);
            }
            else
            {
                result.Value = Input.WaterInTemp;
            }
            result.Text = Dbl2Str(result.Value, -1, true);
            result.Unit = Units(enUnits.wtUnitT);
            Input.WaterInTemp = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetFoulingEdit(bool reset = true)
        {
            // The fouling default is 0.00004 in both unit systems. The format "0.######" keeps up
            // to six decimals, so it shows as "0.00004".
            EditResult result = new EditResult();
            result.Min = 0;
            result.Max = 100;
            GetEdit_CheckMinMax(result, ref reset, Input.Fouling);
            if (reset == true)
            {
                GetEdit_Fill(result, 0.00004, 0.00004);
            }
            else
            {
                result.Value = Input.Fouling;
            }
            result.Text = result.Value.ToString("0.######");
            result.Unit = Units(enUnits.UnitFouling);
            Input.Fouling = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetUsefulSuperheatEdit(bool reset = true)
        {
            // On reset, useful superheat comes from suction: in temperature mode it is TempSuction
            // minus Temp0, otherwise TempSuction itself. It reads the values stored earlier, for
            // example by GetTempSuctionEdit.
            EditResult result = new EditResult();
            if (Input.Flags_UsefulSuperheat == true)
            {
                result.Min = 0;
                result.Max = 100;
                GetEdit_CheckMinMax(result, ref reset, Input.TempUsefSuperh);
                if (reset == true)
                {
                    if (Input.SucTempMode == enSucTempMode.SuctionTemp)
                    {
                        Input.TempUsefSuperh = Input.TempSuction - Input.Temp0;
                    }
                    else
                    {
                        Input.TempUsefSuperh = Input.TempSuction;
                    }
                    if (Input.SubcMethod == enSubcMethod.twscElectric)
                    {
                        // Electric subcooling caps the value at 7. For example, a suction of 20
                        // and Temp0 of 5 gives 15, which becomes 7.
                        if (Input.TempUsefSuperh > 7)
                        {
                            Input.TempUsefSuperh = 7;
                        }
                    }
                }
                result.Value = Input.TempUsefSuperh;
                result.Text = Dbl2Str(result.Value, -1, false);
                result.Unit = Units(enUnits.wtUnitdT);
            }
            else
            {
                // When disabled, the stored value is 0 while the field displays "100" with unit
                // "%".
                result.Min = 0;
                result.Max = 100;
                result.Value = 0;
                result.Text = "100";
                result.Unit = "%";
                result.Enabled = false;
            }
            Input.TempUsefSuperh = result.Value;
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetComprRpmEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetCO2SideloadCapacityEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetCO2SideloadUsefulOverheatEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        public virtual EditResult GetCO2IwtTkStufeEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            return result;
        }

        /// <summary>
        /// Returns the localized stage name, or an empty string when the stage is not offered. TK,
        /// NK and PA require their enable flag and no IA valve in the system design, while the
        /// ejector needs only CO2EjectorEnabled. uncoditional skips these checks, and any other
        /// step returns empty.
        /// </summary>
        public virtual string GetCO2StepName(enCO2Step step, bool uncoditional = false)
        {
            string text = "";
            switch (step)
            {
                case enCO2Step.TK:
                    if (uncoditional ||
                        (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.enCo2StageTKEnabled) && !Input.SystemDesign.HasFlag(enSystemDesign.sdIAValve)))
                    {
                        text = DataBase.Token("FCO2_TKStufe", Options.Lang);
                    }
                    break;
                case enCO2Step.NK:
                    if (uncoditional ||
                        (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.enCo2StageNKEnabled) && !Input.SystemDesign.HasFlag(enSystemDesign.sdIAValve)))
                    {
                        text = DataBase.Token("FCO2_NKStufe", Options.Lang);
                    }
                    break;
                // The parallel stage is governed by the MT enable flag.
                case enCO2Step.PA:
                    if (uncoditional ||
                        (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.enCo2StageMTEnabled) && !Input.SystemDesign.HasFlag(enSystemDesign.sdIAValve)))
                    {
                        text = DataBase.Token("FCO2_ParalleStufe", Options.Lang);
                    }
                    break;
                case enCO2Step.EjectorStage:
                    if (uncoditional || Input.CO2EjectorEnabled)
                    {
                        text = DataBase.Token("FCO2_EjectorStage", Options.Lang);
                    }
                    break;
                default: break;
            }
            return text;
        }

        /// <summary>
        /// Inherited
        /// </summary>
        protected virtual double GetMaxDischargeGasTempEdit_DefSI()
        {
            // Default maximum discharge gas temperature for SI; the method is virtual.
            return 80;
        }
        
        /// <summary>
        /// Inherited
        /// </summary>
        protected virtual double GetMaxDischargeGasTempEdit_DefIP()
        {
            // Default maximum discharge gas temperature for IP.
            return 175;
        }
    }
}
