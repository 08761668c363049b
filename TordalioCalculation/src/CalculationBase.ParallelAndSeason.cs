/*
 * Runs the part-load and parallel-circuit calculation and the seasonal-efficiency calculations,
 * and turns their results into rows of Output.CalcResList. CalculatePAR loops over operating
 * points and circuits, builds an input package for each through CalculatePAR_Input, invokes
 * WBCFG_Package, and appends a total row, circuit rows and per-compressor step rows. While it runs
 * it overwrites several Input fields and restores them at the end. CalculateEER clears the list,
 * invokes WBSEER_SEERCoefficient once and writes four rating points, each with aggregate rows and
 * mean, over and below rows per compressor. CalculateSEPR_SEPR picks one row per rating label A to
 * D- from the list and passes its capacity and power to WBSEPR_SEPRCoefficient, while
 * CalculateSEPR_remove deletes the plus and minus rows that were not chosen. Failures become
 * negative result codes plus localized text in Output.
 */
using System;
using System.Collections.Generic;
#pragma warning disable CCN0001, VSTHRD200, ConditionalTernaryEqualBranch
namespace Tordalio
{
    /// <summary>
    /// Calculation Base
    /// </summary>
    public partial class CalculationBase
    {
        /// <summary>
        /// Calculation part load
        /// </summary>
        public virtual void CalculatePAR()
        {
            // Execute calculation
            int res;
            // msgTxt collects the localized message for a failing package call. res holds that
            // call's return code, where a negative value means an error.
            string msgTxt = "";
            // strrowi is the CalcResList index of the total row of the current operating point, or
            // -1 while none exists. Circuit 2 adds its values into that row, and an error is
            // written onto it.
            int strrowi;
            int ModOpPoint;
            int modopp;
            BelraNex.WBCFG_Package_Input pkgInput;

            // Cleared before the loop, which only appends rows and takes row indices from
            // CalcResList.Count.
            Output.Clear();

            // Each flag is set from the user group, and both are false for any other group.
            // Flags_OEM is then forced to true for the loop and restored from the value saved
            // below.
            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            // The history entry is written only outside EER mode. CalculateEER writes its own
            // CalculationEER event.
            if (!Input.ModeEER)
            {
                // attn Calculation write in history
                WriteUserHistory(enLoggingEvents.CalculationStart);
            }
            
            res = 0;
            msgTxt = "";
            strrowi = -1;

            GetPresetList();
            // When no operating points were selected, GetOpPointsMatrix(false) fills in the
            // method's default points before ModOpPoint is read from NumbOfOpPoints.
            if (Input.SelPerOpPoints.Count == 0)
                GetOpPointsMatrix(false);   // modules without the points matrix input (OHF, SHK): default points of the method
            
            // remember set-preset
            double sevaptemp = Input.Temp0;
            // These five values are saved because the loop overwrites Capacity per circuit, clears
            // Flags_PreselCapa after the first point and forces Flags_OEM. All five are written
            // back after the loop.
            double scondtemp = Input.TempCond;
            double scapacity = Input.Capacity;
            bool sselcapa = Input.Flags_PreselCapa;
            bool soem = Input.Flags_OEM;
            
            // determine the maximum number of opmodes
            Input.Flags_OEM = true;

            // Parallel circuit - determine capacity per circuit
            double circuitcap = 0;
            double circuitcap2 = 0;
            // The total capacity is split in proportion to the compressor counts. For example,
            // Capacity 100 with 3 compressors in circuit 1 and 1 in circuit 2 gives circuitcap =
            // 100*3/4 = 75 and circuitcap2 = 25. Circuit 2 takes the remainder, so the two shares
            // add up to the total.
            if (Input.NumbOfCompr2 > 0)
            {
                circuitcap = Input.Capacity * Input.NumbOfCompr1 / (Input.NumbOfCompr1 + Input.NumbOfCompr2);
                circuitcap2 = Input.Capacity - circuitcap;
            }
            else
            {
                // A single circuit takes the whole capacity, and circuit 2 is never calculated
                // because nioppoints stays 1.
                circuitcap = Input.Capacity;
                circuitcap2 = 0;
            }

            // Part load calculation ?
            ModOpPoint = 1;
            // There is 1 operating point by default, or NumbOfOpPoints in part-load mode. EER mode
            // forces it back to 1 even when ModePAR is also set.
            if (Input.ModePAR)
            {
                ModOpPoint = Input.NumbOfOpPoints;
            }
            if (Input.ModeEER)
            {
                ModOpPoint = 1;
            }

            // number of circuits
            int nioppoints = Input.NumbOfCompr2 > 0 ? 2 : 1;

            // modopp is 1-based. modopp - 1 is the zero-based index used for the per-point error
            // arrays and for the letter prefix of messages.
            for (modopp = 1; modopp <= ModOpPoint; modopp++)
            {
                // Reset for each point, so a failure or a circuit-2 sum never lands on the
                // previous point's total row.
                strrowi = -1;
                for (int circleNo = 1; circleNo <= nioppoints; circleNo++)
                {
                    // Each circuit is calculated with its own share of the capacity. The full
                    // value comes back from scapacity after the loop.
                    Input.Capacity = (circleNo == 2) ? circuitcap2 : circuitcap;

                    pkgInput = CalculatePAR_Input(circleNo, modopp);

                    var package = new WBCFG_Package(Input, Options, circleNo, modopp, pkgInput);

                    try
                    {
                        // Once FatalErrorNr is negative, no further package is invoked. Each later
                        // point and circuit records -999952 with the PAR_noBcalc text instead.
                        // FatalErrorNr is only set for the first point, so a failure there blocks
                        // all later points.
                        if (Output.FatalErrorNr >= 0)
                        {
                            res = package.Invoke(false);
                            if (res < 0)
                            {
                                // The message is built as letter + ": " + the localized
                                // "Err_<code>" token + an optional ": ErrorText" + " [code]". For
                                // example, res = -12 uses the key "Err_12" and the suffix " [12]".
                                msgTxt = Converter.IndexToLetterString(modopp - 1) + ": ";
                                msgTxt += DataBase.Token("Err_" + (res * -1), Options.Lang, null);
                                if (package.ErrorText != "")
                                {
                                    msgTxt = msgTxt + ": " + package.ErrorText;
                                }
                                msgTxt = msgTxt + " [" + (res * -1) + "]";
                            }
                        }
                        else
                        {
                            res = -999952;
                            msgTxt = Converter.IndexToLetterString(modopp - 1) + ": " +
                                DataBase.Token("PAR_noBcalc", Options.Lang, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception yields -99998 and the exception message, without the letter
                        // prefix.
                        res = -99998;
                        msgTxt = "Internal Error [" + ex.Message + "]";
                    }

                    // The first point's error also becomes the global error. Every point's error
                    // goes into the per-point arrays.
                    if (res < 0)
                    {
                        // global message
                        if (modopp == 1)
                        {
                            Output.FatalErrorNr = res;
                            Output.FatalErrorTxt = msgTxt;
                        }

                        // message per opmode
                        Output.FatalErrorNrOpPoint[modopp - 1] = res;
                        // The per-point arrays are indexed with modopp - 1, so they need at least
                        // ModOpPoint entries.
                        Output.FatalErrorTxtOpPoint[modopp - 1] = msgTxt;

                        // If the point already has a total row (circuit 2 failed after circuit 1
                        // succeeded), the error is written onto it. Otherwise an info row with
                        // CircleNo 0 carries it. Both branches break out of the circuit loop,
                        // skipping the remaining circuits of this point, and the outer loop moves
                        // on to the next point.
                        if (strrowi > -1)
                        {
                            Output.CalcResList[strrowi].ErrorNr = res;
                            Output.CalcResList[strrowi].ErrorTxt = msgTxt;
                            break;
                        }
                        else
                        {
                            // Capacity info-line
                            OpPointResult copw = new OpPointResult();
                            copw.OppointNo = modopp;
                            copw.CircleNo = 0;
                            copw.ComprNo = 0;
                            copw.CRStepNo = 0;
                            copw.ErrorNr = res;
                            copw.ErrorTxt = msgTxt;
                            // The index is taken before Add, so it equals the position of the new
                            // row.
                            strrowi = Output.CalcResList.Count;
                            Output.CalcResList.Add(copw);
                            break;
                        }
                    }

                    // Calculation Data to Printable Results-for error-messages
                    OpPointResult copp = new OpPointResult();
                    // Circuit-level row, filled from the package's summary output fields.
                    copp.OppointNo = modopp;
                    copp.CircleNo = circleNo;
                    copp.ComprNo = 0;
                    copp.CRStepNo = 0;
                    copp.Capacity = package.Output.o_Q0C;
                    copp.CapacityEvap = package.Output.o_QC;
                    copp.CapacityEvapRatio = package.Output.o_QCR;
                    copp.CapacityCond = package.Output.o_QCC;
                    copp.CapacityCondH = package.Output.o_QHC;
                    copp.CapacitySubc = package.Output.o_QSC;
                    copp.PowerConsum = package.Output.o_PC;
                    copp.COP = package.Output.o_EC;
                    copp.CurrentConsum = package.Output.o_IC;
                    copp.MaxWorkCurrent = package.Output.o_WCC;
                    copp.MassFlow = package.Output.o_MC;
                    copp.MassFlowECO = package.Output.o_MEC;
                    // The low-stage mass flow is derived as total minus economizer flow. For
                    // example, 1.2 - 0.3 gives 0.9.
                    copp.MassFlowLow = copp.MassFlow - copp.MassFlowECO;
                    copp.CapacityAddc = package.Output.o_QAC;
                    copp.TempECO = package.Output.o_TEC;
                    copp.TempHotGas = package.Output.o_THC;
                    copp.OilVolFlow = package.Output.o_VOLC;
                    copp.OilCoolOutlTemp = package.Output.o_TOLC;
                    copp.HGTempCooled = package.Output.o_THCC;
                    copp.TempLiquid = -200;
                    int modenr1 = package.Output.o_NT;

                    // Operation Mode
                    copp.OpMode = OpModeFromDLL(package.Output.o_OP1, "");
                    // Only the first circuit of the first point sets Input.LastOpMode.
                    if (modopp == 1 && circleNo == 1)
                    {
                        Input.LastOpMode = copp.OpMode;
                    }

                    // Hints
                    copp.Hint1 = package.Hint1;
                    copp.Hint2 = package.Hint2;
                    copp.ErrorTxt = package.ErrorText;
                    copp.GetHintTxt(Options.Lang);

                    // Total as reserved position by output
                    if (nioppoints == 1)
                    {
                        // With one circuit, the circuit row itself becomes the total row: CircleNo
                        // is set to 0 and strrowi points at it.
                        copp.CircleNo = 0;
                        strrowi = Output.CalcResList.Count;
                        Output.CalcResList.Add(copp);
                    }
                    else
                    {
                        // Circle 1 + Total
                        if (circleNo == 1)
                        {
                            // Total
                            OpPointResult cop = new OpPointResult();
                            // With two circuits, a separate total row is seeded from circuit 1 and
                            // added before circuit 1's row. Per point the order is then: total,
                            // circuit 1 row, circuit 1 compressor rows, circuit 2 row, circuit 2
                            // compressor rows.
                            cop.OppointNo = modopp;
                            cop.CircleNo = 0;
                            cop.ComprNo = 0;
                            cop.CRStepNo = 0;
                            cop.TempLiquid = -200;
                            cop.ErrorNr = copp.ErrorNr;
                            cop.Capacity = copp.Capacity;
                            cop.CapacityEvap = copp.CapacityEvap;
                            cop.PowerConsum = copp.PowerConsum;
                            cop.CurrentConsum = copp.CurrentConsum;
                            cop.OpMode = copp.OpMode;

                            strrowi = Output.CalcResList.Count;
                            Output.CalcResList.Add(cop);
                        }
                        else if (strrowi > -1)
                        {
                            // Circuit 2 adds its capacity, evaporator capacity, power and current
                            // into the total row, for example 75 + 25 = 100. The operating mode
                            // becomes circuit 2's. No other field of the total is summed.
                            Output.CalcResList[strrowi].Capacity = Output.CalcResList[strrowi].Capacity + copp.Capacity;
                            Output.CalcResList[strrowi].CapacityEvap = Output.CalcResList[strrowi].CapacityEvap + copp.CapacityEvap;
                            Output.CalcResList[strrowi].PowerConsum = Output.CalcResList[strrowi].PowerConsum + copp.PowerConsum;
                            Output.CalcResList[strrowi].CurrentConsum = Output.CalcResList[strrowi].CurrentConsum + copp.CurrentConsum;
                            Output.CalcResList[strrowi].OpMode = copp.OpMode;
                        }

                        // Circle x
                        Output.CalcResList.Add(copp);
                    }

                    // steppresen numbers the control steps of each compressor. It resets to 1 at
                    // o_CR == 100 and is incremented otherwise, so o_CR values 100, 75, 50, 100,
                    // 60 give steps 1, 2, 3, 1, 2.
                    int steppresen = 1;
                    foreach (var d in package.Output.o_TData)
                    {
                        OpPointResult cop = new OpPointResult();
                        cop.OppointNo = modopp;
                        cop.CircleNo = circleNo;
                        cop.ComprNo = d.o_No;
                        cop.DisplaceVol = d.o_VG;

                        // CV number
                        if (d.o_CR == 100)
                        {
                            steppresen = 1;
                        }
                        else
                        {
                            steppresen = steppresen + 1;
                        }
                        cop.CRStepNo = steppresen;
                        // o_No is 1-based, hence o_No - 1 for o_TTyp. A type that is blank after
                        // Trim falls back to the selection text of that compressor in this
                        // circuit.
                        cop.ComprType = package.Output.o_TTyp[d.o_No - 1].Trim();
                        if (cop.ComprType == "")
                        {
                            if (circleNo == 1)
                            {
                                cop.ComprType = Input.GetSelPerCompr(d.o_No - 1, 1).Ctext;
                            }
                            else
                            {
                                cop.ComprType = Input.GetSelPerCompr(d.o_No - 1, 2).Ctext;
                            }
                        }
                        // The internal name is derived from the display type together with the
                        // module ID.
                        cop.ComprTypeInt = Converter.InternalComprName(cop.ComprType, Input.ModulID.ToString());

                        // On the first point's step-1 rows, the resolved type and internal name
                        // are written back into the compressor selection of this circuit.
                        if (modopp == 1 && steppresen == 1)
                        {
                            CalculationInput.selpercomprdata sl = Input.GetSelPerCompr(d.o_No - 1, circleNo);
                            sl.Ctype = cop.ComprTypeInt;
                            sl.Ctext = cop.ComprType;
                            Input.SetSelPerCompr(sl, d.o_No - 1, circleNo);
                        }

                        // A negative o_Hint1 is an error code. The message goes into the circuit
                        // row's HintTxt, and the compressor row keeps only its position, type and
                        // step fields but is still appended below.
                        if (d.o_Hint1 < 0)
                        {
                            string msg = Converter.IndexToLetterString(modopp - 1) + " (" + d.o_No + ") : ";
                            msg += DataBase.Token("Err_" + (d.o_Hint1 * -1), Options.Lang, null);
                            msg += " [" + (d.o_Hint1 * -1) + "]";

                            copp.HintTxt.Add(msg);
                        }
                        else
                        {
                            // Operation Mode                            
                            cop.OpMode = OpModeFromDLL(d.o_OPS, cop.ComprType);

                            // CR Step / Frequency
                            if (Input.FCType != enFCType.We_dont_use)
                            {
                                // With a frequency converter, CRStep shows o_FCF as a frequency
                                // when it is positive, or else the supply frequency from Input.
                                // Without one, it is the capacity percentage, for example 75
                                // becomes "75%".
                                if (d.o_FCF > 0)
                                {
                                    cop.CRStep = ResDbl(d.o_FCF, enUnits.Frequency, true);
                                }
                                else
                                {
                                    cop.CRStep = Converter.PowerFreq(Input.PowerFrequence);
                                }
                            }
                            else
                            {
                                cop.CRStep = d.o_CR + "%";
                            }

                            cop.Capacity = d.o_Q0;
                            cop.CapacityEvap = d.o_Q;
                            cop.CapacityCond = d.o_QCS;
                            cop.CapacityCondH = d.o_QHS;
                            cop.CapacityRatio = d.o_Part;
                            cop.CapacityStnd = d.o_QN;
                            cop.CapacitySubc = d.o_QS;

                            cop.PowerConsum = d.o_P;
                            cop.CurrentConsum = d.o_I;
                            cop.CosinusPhi = d.o_COS;
                            cop.COP = d.o_E;
                            cop.COPStnd = d.o_ENS;
                            // Rounded to two decimals, for example 7.456 becomes 7.46.
                            cop.DrivingMotor = Math.Round((Double)d.o_Mot, 2);
                            cop.MassFlow = d.o_M;
                            cop.MassFlowECO = d.o_MES;
                            cop.MassFlowLow = cop.MassFlow - cop.MassFlowECO;
                            cop.TempECO = d.o_TES;
                            cop.PressECO = d.o_PES;
                            cop.TempLiquid = d.o_TL;
                            cop.TempHotGas = d.o_THS;
                            cop.CapacityAddc = d.o_QA;
                            cop.OilVolFlow = d.o_VOL;
                            cop.OilCoolOutlTemp = d.o_TOL;
                            cop.HGTempCooled = d.o_THCS;
                            cop.LiqInjectTemp = d.o_TJS;
                            cop.LiqInjectPress = d.o_PJS;
                            cop.MotorCode = d.o_MCode;
                            cop.MotorID = d.o_Net;
                            cop.MotorDesign = (enMotorWindingType)d.o_DS;
                            cop.MaxWorkCurrent = d.o_WC;
                            cop.Hint1 = d.o_Hint1;
                            cop.Hint2 = d.o_Hint2;

                            cop.CapacityMin = d.o_Qmin;
                            cop.CapacityMax = d.o_Qmax;
                            cop.FCFrequence = d.o_FCF;
                            cop.FCFrequenceMin = d.o_FCFmin;
                            cop.FCFrequenceMax = d.o_FCFmax;

                            // FC Frequencies transfer to table
                            if (Input.PowerCtrlType == enPowCtrlType.Comprisor_em  && Input.Flags_PreselCapa && Input.ModePAR &&
                                Input.ModulID == enModulID.ABESimPAR && d.o_FCF > 0)
                            {
                                // All five conditions must hold. Flags_PreselCapa is cleared after
                                // the first point, so only first-point rows can set
                                // FCMotorFrequence, and the last matching compressor row wins.
                                Input.FCMotorFrequence = d.o_FCF;
                            }

                            // Comprisor name + motor
                            cop.ComprTypeMC = cop.ComprType + "-" + cop.MotorCode;
                            // The default name is type + "-" + motor code. ABESimTran uses "_"
                            // instead, and ABESimCompBuck and ABESimSelection use the type alone.
                            // For example, type "X" and code "Y" give "X-Y".
                            if (Input.ModulID == enModulID.ABESimTran)
                            {
                                cop.ComprTypeMC = cop.ComprType + "_" + cop.MotorCode;
                            }
                            if (Input.ModulID == enModulID.ABESimCompBuck || Input.ModulID == enModulID.ABESimSelection)
                            {
                                cop.ComprTypeMC = cop.ComprType;
                            }

                            cop.GetHintTxt(Options.Lang);
                        }

                        // The compressor row is appended in both branches, including the error
                        // case.
                        Output.CalcResList.Add(cop);
                    }
                }
                // Without preset capacity
                Input.Flags_PreselCapa = false;
            }

            // Normen            
            Output.NormTxt = GetNormen();

            // restore preset
            Input.Temp0 = sevaptemp;
            // The saved preset is restored whatever happened in the loop, since errors only break
            // out of the circuit loop.
            Input.TempCond = scondtemp;
            Input.Capacity = scapacity;
            Input.Flags_PreselCapa = sselcapa;
            Input.Flags_OEM = soem;

            // The result matrix is built only for a pure part-load run, not in EER mode.
            if (Input.ModePAR && !Input.ModeEER)
            {
                GetResultMatrix();
            }
        }

        /// <summary>
        /// Calculation SEER single
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected virtual OpPointResult CalculateEER_myres(BelraNex.WBSEER_SEERCoefficient_Output_Data data)
        {
            // Maps one coefficient record to a row. Callers then set its position fields and clear
            // or override COP, EER, CRStep and OpMode as each row needs.
            OpPointResult r = new OpPointResult();
            r.Capacity = data.O_Q0;
            r.CapacityEvap = data.O_QU;
            r.CapacityCond = data.O_QC;
            r.CapacityCondH = data.O_QH;
            r.PowerConsum = data.O_P;
            r.CurrentConsum = data.O_I;
            r.CosinusPhi = data.O_COS;
            r.Temp0 = data.O_T0;
            r.TempCond = data.O_TC;

            r.COP = data.O_E;
            // COP and EER both take O_E.
            r.EER = data.O_E;
            r.MassFlow = data.O_M;
            r.MassFlowECO = data.O_ME;
            // Derived the same way as in CalculatePAR: total mass flow minus economizer flow.
            r.MassFlowLow = r.MassFlow - r.MassFlowECO;
            r.CapacitySubc = data.O_QS;
            r.TempECO = data.O_TE;
            r.TempLiquid = data.O_TLS;
            r.TempHotGas = data.O_TH;
            r.CapacityAddc = data.O_QA;
            r.OilVolFlow = data.O_VOL;
            r.CRStep = data.O_CR + "%";

            r.OpMode = enOpMode.undefined;
            return r;
        }

        /// <summary>
        /// Calculation SEER
        /// </summary>
        public virtual void CalculateEER()
        {
            // The flags are set the same way as in CalculatePAR.
            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            // attn Calculation write in history
            WriteUserHistory(enLoggingEvents.CalculationEER);

            List<string> c1s = new List<string>();
            List<string> c2s = new List<string>();
            foreach (var rw in Output.CalcResList)
            {
                if (rw.CircleNo == 1 && rw.ComprNo > 0 && rw.CRStepNo == 1)
                {
                    c1s.Add(rw.ComprType);
                }
                if (rw.CircleNo == 2 && rw.ComprNo > 0 && rw.CRStepNo == 1)
                {
                    c2s.Add(rw.ComprType);
                }
            }

            // The list is cleared before the coefficient call, so the earlier rows are gone even
            // when that call fails.
            Output.CalcResList.Clear();

            // remember select preselcapa
            bool sselcapa = Input.Flags_PreselCapa;
            // Preset capacity is switched off for the coefficient call and restored before
            // GetResultMatrix.
            Input.Flags_PreselCapa = false;

            var data = new WBSEER_SEERCoefficient(Input, Options);

            int res = 0;
            string msgTxt = "";
            try
            {
                // The error text has the same format as in CalculatePAR, without the letter
                // prefix.
                res = data.Invoke(false);
                if (res < 0)
                {
                    msgTxt += DataBase.Token("Err_" + (res * -1).ToString(), Options.Lang, null);
                    if (data.ErrorText != "")
                    {
                        msgTxt = msgTxt + ": " + data.ErrorText;
                    }
                    msgTxt = msgTxt + " [" + (res * -1) + "]";
                }
            }
            catch (Exception ex)
            {
                // An exception yields -999997 and the exception message.
                res = -999997;
                msgTxt = "Internal Error [" + ex.Message + "]";
            }
            // On error only the global fields are set, the list stays empty, and GetResultMatrix
            // still runs afterwards.
            if (res < 0)
            {
                Output.FatalErrorNr = res;
                Output.FatalErrorTxt = msgTxt;
            }
            else
            {
                // EERCoeff_s is the formatted text of the coefficient.
                Output.EERCoeff = data.Output.o_SEER;
                Output.EERCoeff_s = ResDbl(Output.EERCoeff, enUnits.Undefined, true);
                Output.Hint1 = data.Output.o_Hint1;
                Output.Hint2 = data.Output.o_Hint2;

                // Normen
                Output.NormTxt = GetNormen();

                // i = 1..4 are the four rating points. (5 - i) * 0.25 labels them 100%, 75%, 50%
                // and 25%, so i = 3 gives 0.5, shown as "50%".
                for (int i = 1; i < 5; i++)
                {
                    // Overall row with CircleNo 0 from o_MeanAryC. Its TempECO is always taken
                    // from the first entry of o_MeanAryC1.
                    OpPointResult it = CalculateEER_myres(data.Output.o_MeanAryC[i - 1]);
                    it.OppointNo = i;
                    it.CircleNo = 0;
                    it.ComprNo = 0;
                    it.CapStepNo = 0;
                    it.CapStep = ((5 - i) * 0.25).ToString("0%");
                    it.CRStep = "";
                    it.COP = 0;
                    it.TempECO = data.Output.o_MeanAryC1[0].O_TE;
                    Output.CalcResList.Add(it);

                    // With two circuits, an extra circuit-1 aggregate row comes from o_MeanAryC1.
                    if (Input.NumbOfCompr2 > 0)
                    {
                        it = CalculateEER_myres(data.Output.o_MeanAryC1[i - 1]);
                        it.OppointNo = i;
                        it.CircleNo = 1;
                        it.ComprNo = 0;
                        it.CapStepNo = 0;
                        it.CapStep = ((5 - i) * 0.25).ToString("0%");
                        it.CRStep = "";
                        it.COP = 0;
                        Output.CalcResList.Add(it);
                    }

                    // first circle
                    for (int j = 1; j < Input.NumbOfCompr1 + 1; j++)
                    {
                        // Mean row of compressor j (CapStepNo 1). The mean arrays are indexed
                        // [compressor, point], both zero-based.
                        it = CalculateEER_myres(data.Output.o_MeanAry1[j - 1, i - 1]);
                        it.OppointNo = i;
                        it.CircleNo = 1;
                        it.ComprNo = j;
                        it.ComprType = Input.GetSelPerCompr(j - 1, 1).Ctype;
                        it.ComprTypeInt = Converter.InternalComprName(it.ComprType, Input.ModulID.ToString());
                        it.CapStepNo = 1;
                        it.CapStep = ((5 - i) * 0.25).ToString("0%");
                        // Only full load (i == 1) shows "100%" and keeps the COP. There the mode
                        // is compressor plus fan for the standard subcooling method, and
                        // compressor alone otherwise.
                        if (i == 1)
                        {
                            it.CRStep = "100%";
                        }
                        else
                        {
                            it.CRStep = "";
                        }
                        if (i != 1)
                        {
                            it.COP = 0;
                        }
                        if (i == 1)
                        {
                            if (Input.SubcMethod == enSubcMethod.Standard)
                            {
                                it.OpMode = enOpMode.CompressorPlusFan;
                            }
                            else
                            {
                                it.OpMode = enOpMode.Compressor;
                            }
                        }

                        Output.CalcResList.Add(it);

                        // its picks the 1-based column of o_OpAry1 for the "over" row: point 2
                        // uses 2, point 3 uses 4 and point 4 uses 6. Point 1 gets 0, meaning no
                        // over row.
                        int its = 0;
                        switch (i)
                        {
                            case 1:
                                its = 0;
                                break;
                            case 2:
                                its = 2;
                                break;
                            case 3:
                                its = 4;
                                break;
                            case 4:
                                its = 6;
                                break;
                        }

                        if (its > 0)
                        {
                            it = CalculateEER_myres(data.Output.o_OpAry1[j - 1, its - 1]);
                            it.OppointNo = i;
                            it.CircleNo = 1;
                            it.ComprNo = j;
                            it.CapStepNo = 2;

                            // Over row (CapStepNo 2): the label is the PAR_over token plus the
                            // percentage, and Runtime is o_RTAry for this point.
                            it.CapStep = DataBase.Token("PAR_over", Options.Lang, null) + " " + ((5 - i) * 0.25).ToString("0%");
                            it.Runtime = data.Output.o_RTAry[i - 1];
                            it.EER = 0;
                            // Only point 2's over row depends on the subcooling method. The over
                            // rows of later points and every below row use the compressor mode.
                            if (i == 2)
                            {
                                if (Input.SubcMethod == enSubcMethod.Standard)
                                {
                                    it.OpMode = enOpMode.CompressorPlusFan;
                                }
                                else
                                {
                                    it.OpMode = enOpMode.Compressor;
                                }
                            }
                            else
                            {
                                it.OpMode = enOpMode.Compressor;
                            }
                            Output.CalcResList.Add(it);
                        }

                        // The "below" row uses the next column: point 2 uses 3, point 3 uses 5 and
                        // point 4 uses 7.
                        its = 0;
                        switch (i)
                        {
                            case 1:
                                its = 0;
                                break;
                            case 2:
                                its = 3;
                                break;
                            case 3:
                                its = 5;
                                break;
                            case 4:
                                its = 7;
                                break;
                        }

                        if (its > 0)
                        {
                            it = CalculateEER_myres(data.Output.o_OpAry1[j - 1, its - 1]);
                            it.OppointNo = i;
                            it.CircleNo = 1;
                            it.ComprNo = j;
                            it.CapStepNo = 3;

                            it.CapStep = DataBase.Token("PAR_below", Options.Lang, null) + " " + ((5 - i) * 0.25).ToString("0%");
                            // The below row gets the remaining runtime, so an over runtime of 40
                            // gives 60 here.
                            it.Runtime = 100 - data.Output.o_RTAry[i - 1];
                            it.EER = 0;
                            it.OpMode = enOpMode.Compressor;
                            Output.CalcResList.Add(it);
                        }
                    }

                    // second circle
                    if (Input.NumbOfCompr2 > 0)
                    {
                        // Circuit-2 aggregate row from o_MeanAryC2. Its COP is kept only at full
                        // load.
                        it = CalculateEER_myres(data.Output.o_MeanAryC2[i - 1]);
                        it.OppointNo = i;
                        it.CircleNo = 2;
                        it.ComprNo = 0;
                        it.CapStepNo = 0;
                        it.CapStep = ((5 - i) * 0.25).ToString("0%");
                        it.CRStep = "";
                        if (i != 1)
                        {
                            it.COP = 0;
                        }
                        Output.CalcResList.Add(it);

                        // The circuit-2 compressor rows follow the same mean, over and below
                        // pattern with o_MeanAry2 and o_OpAry2.
                        for (int j = 1; j < Input.GetNumbOfCompr(2) + 1; j++)
                        {
                            it = CalculateEER_myres(data.Output.o_MeanAry2[j - 1, i - 1]);
                            it.OppointNo = i;
                            it.CircleNo = 2;
                            it.ComprNo = j;

                            it.ComprType = Input.GetSelPerCompr(j - 1, 2).Ctype;
                            it.CapStepNo = 1;
                            it.CapStep = ((5 - i) * 0.25).ToString("0%");
                            if (i == 1)
                            {
                                it.CRStep = "100%";
                            }
                            else
                            {
                                it.CRStep = "";
                            }
                            Output.CalcResList.Add(it);

                            // The column mapping is the same as for circuit 1: 2/3, 4/5 and 6/7
                            // for points 2 to 4.
                            int its = 0;
                            switch (i)
                            {
                                case 1:
                                    its = 0;
                                    break;
                                case 2:
                                    its = 2;
                                    break;
                                case 3:
                                    its = 4;
                                    break;
                                case 4:
                                    its = 6;
                                    break;
                            }

                            if (its > 0)
                            {
                                it = CalculateEER_myres(data.Output.o_OpAry2[j - 1, its - 1]);
                                it.OppointNo = i;
                                it.CircleNo = 2;
                                it.ComprNo = j;
                                it.CapStepNo = 2;

                                it.CapStep = DataBase.Token("PAR_over", Options.Lang, null) + " " + ((5 - i) * 0.25).ToString("0%");
                                it.Runtime = data.Output.o_RTAry[i - 1];
                                it.EER = 0;
                                Output.CalcResList.Add(it);
                            }

                            its = 0;
                            switch (i)
                            {
                                case 1:
                                    its = 0;
                                    break;
                                case 2:
                                    its = 3;
                                    break;
                                case 3:
                                    its = 5;
                                    break;
                                case 4:
                                    its = 7;
                                    break;
                            }

                            if (its > 0)
                            {
                                it = CalculateEER_myres(data.Output.o_OpAry2[j - 1, its - 1]);
                                it.OppointNo = i;
                                it.CircleNo = 2;
                                it.ComprNo = j;
                                it.CapStepNo = 3;

                                it.CapStep = DataBase.Token("PAR_below", Options.Lang, null) + " " + ((5 - i) * 0.25).ToString("0%");
                                // The below runtime is again 100 minus the over runtime of this
                                // point.
                                it.Runtime = 100 - data.Output.o_RTAry[i - 1];
                                it.EER = 0;
                                Output.CalcResList.Add(it);
                            }
                        }
                    }
                }
            }

            // reset
            Input.Flags_PreselCapa = sselcapa;
            // Runs after the flag is restored, whether or not the coefficient call succeeded.
            GetResultMatrix();
        }

        /// <summary>
        /// Calculation SEPR
        /// </summary>
        /// <param name="data"></param>
        /// <param name="powconfan"></param>
        /// <param name="hint2"></param>
        /// <param name="hint3"></param>
        /// <returns></returns>
        protected virtual OpPointResult CalculateSEPR_myres(object data, double powconfan, int hint2, int hint3)
        {
            // The cast throws InvalidCastException when data is not an LLSH_Design_OutputData.
            var sdat = (BelraNex.LLSH_Design_OutputData)data;

            OpPointResult r = new OpPointResult();

            return r;
        }

        /// <summary>
        /// Calculation SEPR
        /// </summary>
        /// <param name="copyfrom"></param>
        /// <param name="copyto"></param>
        protected virtual void CalculateSEPR_copy(OpPointResult copyfrom, OpPointResult copyto)
        {
            // Copies calculated values and descriptive fields only. OppointNo, CircleNo, ComprNo,
            // CapStep, CapStepNo and Runtime are not copied, so the target keeps its own place in
            // the table.
            copyto.CRStep = copyfrom.CRStep;
            copyto.CRStepNo = copyfrom.CRStepNo;
            copyto.ComprType = copyfrom.ComprType;
            copyto.OpMode = copyfrom.OpMode;
            copyto.FCFrequence = copyfrom.FCFrequence;
            copyto.FCFrequenceMin = copyfrom.FCFrequenceMin;
            copyto.FCFrequenceMax = copyfrom.FCFrequenceMax;
            copyto.Capacity = copyfrom.Capacity;
            copyto.CapacityMin = copyfrom.CapacityMin;
            copyto.CapacityMax = copyfrom.CapacityMax;
            copyto.CapacityEvap = copyfrom.CapacityEvap;
            copyto.PowerConsum = copyfrom.PowerConsum;
            copyto.CurrentConsum = copyfrom.CurrentConsum;
            copyto.MassFlow = copyfrom.MassFlow;
            copyto.TempCond = copyfrom.TempCond;
            copyto.TempCondAmb = copyfrom.TempCondAmb;
            copyto.TempLiquidSubc = copyfrom.TempLiquidSubc;
            copyto.PowerConsumFan = copyfrom.PowerConsumFan;
            copyto.MotorCode = copyfrom.MotorCode;
            copyto.VoltageRange = copyfrom.VoltageRange;
            copyto.MotorID = copyfrom.MotorID;
            copyto.MotorDesign = copyfrom.MotorDesign;
            copyto.MotorVoltage = copyfrom.MotorVoltage;
            copyto.ComprTypeMC = copyfrom.ComprTypeMC;
            copyto.ComprTypeInt = copyfrom.ComprTypeInt;
            copyto.COP = copyfrom.COP;
            copyto.EER = copyfrom.EER;
            copyto.Hint2 = copyfrom.Hint2;
            copyto.Hint3 = copyfrom.Hint3;
        }

        /// <summary>
        /// Calculation SEPR determine SEPR
        /// CapStep: A/B+/B-/C+/C-/D+/D-
        /// </summary>
        /// <param name="sPlus"></param>
        /// <param name="iPlus"></param>
        /// <param name="sMin"></param>
        /// <param name="iMin"></param>
        /// <returns></returns>
        /// <summary>Removes the plus and the minus results of a rating point except the optimal pair (indices into CalcResList).</summary>
        protected void CalculateSEPR_remove(List<int> indP, int optPlus, List<int> indM, int optMinus)
        {
            // Collects every index in both lists except the chosen one. A negative optimum keeps
            // its whole list.
            List<int> myDel = new List<int>();
            foreach (int ind in indM) { if ((optMinus >= 0) && (ind != optMinus)) { myDel.Add(ind); } }
            foreach (int ind in indP) { if ((optPlus >= 0) && (ind != optPlus)) { myDel.Add(ind); } }
            // Indices are removed from highest to lowest so earlier removals do not shift those
            // still pending. For {3, 7}, removing 3 first would move the old 7 to position 6.
            myDel.Sort();
            for (int i = myDel.Count - 1; i >= 0; i--) { Output.CalcResList.RemoveAt(myDel[i]); }
        }

        /// <summary>
        /// Slots 0..6 stand for A, B+, B-, C+, C-, D+ and D-.
        /// </summary>
        public virtual double CalculateSEPR_SEPR(string sPlus, int iPlus, string sMin, int iMin)
        {
            BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray[] qpd = new BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray[7];
            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                int ndx = -1;

                // Label "A" has no null check, so the last row labelled A fills slot 0.
                if (Output.CalcResList[i].CapStep == "A")
                {
                    ndx = 0;
                }
                if (Output.CalcResList[i].CapStep == "B+")
                {
                    // When sPlus names this label, only the row at index iPlus fills the slot.
                    // Otherwise the first row with the label does, because of the null check.
                    // Minus labels work the same way with sMin and iMin.
                    if ((sPlus != "B+" && qpd[1] == null) || (sPlus == "B+" && i == iPlus))
                    {
                        ndx = 1;
                    }
                }
                if (Output.CalcResList[i].CapStep == "B-")
                {
                    if ((sMin != "B-" && qpd[2] == null) || (sMin == "B-" && i == iMin))
                    {
                        ndx = 2;
                    }
                }
                if (Output.CalcResList[i].CapStep == "C+")
                {
                    if ((sPlus != "C+" && qpd[3] == null) || (sPlus == "C+" && i == iPlus))
                    {
                        ndx = 3;
                    }
                }
                if (Output.CalcResList[i].CapStep == "C-")
                {
                    if ((sMin != "C-" && qpd[4] == null) || (sMin == "C-" && i == iMin))
                    {
                        ndx = 4;
                    }
                }
                if (Output.CalcResList[i].CapStep == "D+")
                {
                    if ((sPlus != "D+" && qpd[5] == null) || (sPlus == "D+" && i == iPlus))
                    {
                        ndx = 5;
                    }
                }
                if (Output.CalcResList[i].CapStep == "D-")
                {
                    if ((sMin != "D-" && qpd[6] == null) || (sMin == "D-" && i == iMin))
                    {
                        ndx = 6;
                    }
                }

                if (ndx >= 0)
                {
                    qpd[ndx] = new BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray();
                    qpd[ndx].Q0 = Output.CalcResList[i].Capacity;
                    // PE is compressor power plus fan power, for example 10.0 + 0.5 = 10.5.
                    qpd[ndx].PE = Output.CalcResList[i].PowerConsum + Output.CalcResList[i].PowerConsumFan;
                }
            }

            int res = 0;
            double sepr = 0;
            bool sepr_calc = true;
            // All seven slots must be filled. If any is missing, the coefficient is not requested
            // and 0 is returned.
            for (int i = 0; i < qpd.Length; i++)
            {
                if (qpd[i] == null)
                {
                    sepr_calc = false;
                }
            }
            if (sepr_calc)
            {
                var data = new WBSEPR_SEPRCoefficient(Input, Options, qpd);

                try
                {
                    // A negative result or an exception also returns 0.
                    res = data.Invoke(false);
                }
                catch (Exception ex)
                {
                    res = -999996;
                    string.Concat("Internal Error [" + ex.Message, "]");
                }
                if (res < 0)
                {
                    sepr = 0;
                }
                else
                {
                    // On success the SEPR value comes from the package output.
                    sepr = data.Output.o_SEPR;
                }
            }
            return sepr;
        }

        /// <summary>
        /// Calculation SEPR
        /// </summary>
        public virtual void CalculateSEPR()
        {
        }
    }
}
