/*
 * Builds the label texts shown at the temperature points of a schema drawing, and fills the
 * operating-point values used by a limits drawing. GetSchemaDrawingData gets its point list from
 * GetSchemaDrawing_Points and sets the text of each point it finds by calling one
 * GetSchemaDrawing_ method per point. The base GetSchemaDrawing_Points returns a newly constructed
 * result. Each label method formats through GetSchemaDrawing_Temp and falls back to "n/a" when its
 * value stays at the -200 marker. GetSchemaDrawing_T5 and GetSchemaDrawing_T7 store their values
 * in the schema_t5_* and schema_t7_* fields, and the T7 and T8 methods read them, so T5 must run
 * before T7 and T7 before T8, the order GetSchemaDrawingData keeps. GetLimitsDrawingData_OpPoints
 * fills the Temp0 and TempC lists of the result passed to it, using 9999 for values it cannot
 * supply.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Linq.Expressions;

namespace Tordalio
{
    public partial class CalculationBase
    {
        /// <summary>
        /// Getter der T3-Temperatur für GetSchemaDrawing()
        /// Ermittelt die gekühlte Heissgastemperatur T3
        /// Begrenzung nur für die Module 1600, 1700 und 1800
        /// </summary>
        /// <param name="res">Aktuelles Betriebspunkt-Ergebnis</param>
        /// <returns></returns>
        public virtual double GetCooledHotGasTemp(OpPointResult res)
        {
            // -200 is the result when there is no usable hot gas temperature, and
            // GetSchemaDrawing_T3 turns that into "n/a".
            double t = -200;
            double heat_gas_temp = res.TempHotGas;
            double capacity_addc = res.CapacityAddc;

            // A temperature of 0 or below is not used, so the -200 result is kept.
            if (heat_gas_temp > 0) // Heissgastemperatur größer 0?
            {
                t = heat_gas_temp;

                // For these three modules the hot gas temperature is capped. For every other
                // module it is returned unchanged.
                if (Input.ModulID == enModulID.NT_CO2_F_Control
                    || Input.ModulID == enModulID.NT_CO2_Pump
                    || Input.ModulID == enModulID.NT_CO2_Container)
                {
                    // variable Values for temp_gas
                    double compare_temp_gas = 0;

                    // The cap comes from the user's maximum discharge temperature when
                    // CoolingMethod is non-zero. Otherwise it comes from the default for the
                    // active unit system.
                    if (Input.CoolingMethod != 0)
                    {
                        compare_temp_gas = Input.TempMaxDischrg;
                    }
                    else if (Options.UnitSystem == enUnitSystem.SI)
                    {
                        compare_temp_gas = GetMaxDischargeGasTempEdit_DefSI();
                    }
                    else
                    {
                        compare_temp_gas = GetMaxDischargeGasTempEdit_DefIP();
                    }

                    // The cap applies only when additional cooling capacity is present. For
                    // example, with a hot gas temperature of 120, a limit of 100 and CapacityAddc
                    // above 0, the result is 100; with CapacityAddc of 0 the result stays 120.
                    if (capacity_addc > 0 && heat_gas_temp > compare_temp_gas)
                    {
                        t = compare_temp_gas;
                    }
                }
            }
            return t;
        }


        public virtual string GetSchemaDrawing_T3()
        {
            double t = -200;
            // With no results the value stays -200 and the label is "n/a". Only the first result
            // is used.
            if (Output.CalcResList.Count > 0)
            {
                t = GetCooledHotGasTemp(Output.CalcResList[0]);
            }

            if (t > -200) return GetSchemaDrawing_Temp(1, t, enUnits.t);
            return "n/a";
        }


        public virtual string GetSchemaDrawing_T5()
        {
            // The fields are reset on every call, so GetSchemaDrawing_T7 sees no value left over
            // from an earlier calculation. The c2 field holds the second circuit's value.
            schema_t5_c1 = -200;
            schema_t5_c2 = -200;
            string returnString = "";
            // In the standard mode (neither PAR nor EER), the condensing temperature comes
            // straight from the input.
            if (!(Input.ModePAR || Input.ModeEER))
            {
                schema_t5_c1 = Input.TempCond;
            }
            // Operator precedence groups this as (ModePAR && !ModeEER) || ModeTORNEVAN.
            // SelPerOpPoints needs at least one entry here. A second circuit gets the same value.
            if (Input.ModePAR && !Input.ModeEER || Input.ModeTORNEVAN)
            {
                schema_t5_c1 = Input.SelPerOpPoints[0].TempCA;
                if (Input.NumbOfCompr2 > 0) schema_t5_c2 = schema_t5_c1;
            }
            // In EER mode the values come from the calculated results of operating point 1, and
            // later matching results overwrite earlier ones.
            if (Input.ModeEER)
            {
                if (Output.CalcResList.Count > 0)
                    foreach (OpPointResult res in Output.CalcResList)
                    {
                        if (res.OppointNo == 1)
                        {
                            // Without a second compressor group, the result with circuit 0 and
                            // compressor 0 is taken. With one, any non-zero circuit with
                            // compressor 0 is taken.
                            if ((Input.NumbOfCompr2 == 0 && res.CircleNo == 0 && res.ComprNo == 0)
                                || (Input.NumbOfCompr2 > 0 && res.CircleNo != 0 && res.ComprNo == 0))
                            {
                                // Every circuit other than 2 goes to the first slot.
                                if (res.CircleNo != 2) schema_t5_c1 = res.TempCond;
                                if (res.CircleNo == 2) schema_t5_c2 = res.TempCond;
                            }
                        }
                    }
            }
            // The second circuit's value is shown in parentheses after the first, for example
            // "40.0°C (42.0°C)" when the unit text is "°C".
            if (schema_t5_c1 > -200)
            {
                returnString = GetSchemaDrawing_Temp(5, schema_t5_c1, enUnits.t);
                if (schema_t5_c2 > -200) returnString += " (" + GetSchemaDrawing_Temp(5, schema_t5_c2, enUnits.t) + ")";
            }
            else returnString = "n/a";
            return returnString;
        }


        public virtual string GetSchemaDrawing_T7()
        {
            // Like T5, both fields are reset here. GetSchemaDrawing_T8 checks schema_t7_c1 for
            // -200 to decide whether this method still has to run.
            schema_t7_c1 = -200;
            schema_t7_c2 = -200;
            string returnString = "";
            bool Subc = false;

            // Subc becomes true in the standard mode only for MixedPH operation. In PAR or EER
            // mode it becomes true only for the Miximum subcooling method.
            if (!(Input.ModePAR || Input.ModeEER))
            {
                if (Input.OpMode == enOpMode.MixedPH)
                    Subc = true;
            }
            else if (Input.SubcMethod == enSubcMethod.Miximum)
            {
                Subc = true;
            }

            if (!Subc)
            {
                // In LiquidTemp mode the input liquid temperature is used as an absolute value for
                // both circuits.
                if (Input.LiqTempMode == enLiqTempMode.LiquidTemp)
                {
                    schema_t7_c1 = Input.TempLiquid;
                    if (Input.NumbOfCompr2 > 0)
                        schema_t7_c2 = Input.TempLiquid;
                }
                // In Quality mode TempLiquid is a difference below the bubble point at the
                // condensing temperature. For example, if GetTCBubble(40) gives 39.5 and
                // TempLiquid is 3, T7 is 36.5. These lines need the schema_t5_* values that
                // GetSchemaDrawing_T5 set.
                if (Input.LiqTempMode == enLiqTempMode.Quality)
                {
                    if (schema_t5_c1 > -200) schema_t7_c1 = GetTCBubble(schema_t5_c1) - Input.TempLiquid;
                    if (Input.NumbOfCompr2 > 0 && schema_t5_c2 > -200) schema_t7_c2 = GetTCBubble(schema_t5_c2) - Input.TempLiquid;
                }
            }
            else
            {
                // This computes the same bubble-point difference as Quality mode, whatever
                // LiqTempMode is.
                double t71 = 0;
                t71 = Input.TempLiquid;
                if (schema_t5_c1 > -200) schema_t7_c1 = GetTCBubble(schema_t5_c1) - t71;
                if (Input.NumbOfCompr2 > 0 && schema_t5_c2 > -200) schema_t7_c2 = GetTCBubble(schema_t5_c2) - t71;
            }
            // If LiqTempMode matched neither case, the value stays -200 and the label is "n/a".
            if (schema_t7_c1 > -200)
            {
                returnString = GetSchemaDrawing_Temp(7, schema_t7_c1, enUnits.t);
                if (schema_t7_c2 > -200) returnString += " (" + GetSchemaDrawing_Temp(7, schema_t7_c2, enUnits.t) + ")";
            }
            else returnString = "n/a";
            return returnString;
        }

        public virtual string GetSchemaDrawing_T8()
        {
            double t81 = -200;
            double t82 = -200;
            string returnString = "";
            bool Subc = false;

            // Subc is decided exactly as in GetSchemaDrawing_T7.
            if (!(Input.ModePAR || Input.ModeEER))
            {
                if (Input.OpMode == enOpMode.MixedPH)
                    Subc = true;
            }
            else if (Input.SubcMethod == enSubcMethod.Miximum)
            {
                Subc = true;
            }

            if (!Subc)
            {
          
                if (Input.SubcMethod == enSubcMethod.Temp)
                {
                    // With SmallerTL, TempLiquidSubc is subtracted from the T7 liquid temperature.
                    // For example, a T7 of 36.5 and a TempLiquidSubc of 5 give 31.5. Otherwise
                    // TempLiquidSubc is taken as an absolute temperature.
                    if (Input.LiqTempSubcMode == enLiqTempSubcMode.SmallerTL)
                    {
                        // A value below -199 means T7 has not been computed since the last reset,
                        // so it is computed here to fill schema_t7_c1.
                        if (schema_t7_c1 < -199) this.GetSchemaDrawing_T7();
                        t81 = schema_t7_c1 - Input.TempLiquidSubc;
                    }
                    else t81 = Input.TempLiquidSubc;
                }
                else if (Input.SubcMethod == enSubcMethod.innerHtEx)
                {
                    // The T8 value is read from the interchange calculation only when Invoke
                    // returns 0. An exception is swallowed and leaves -200, which gives "n/a".
                    var wbcfgOIx = new WBCFG_Interchange(input, 1);

                    try
                    {
                        if (wbcfgOIx.Invoke(false) == 0)
                            t81 = wbcfgOIx.Output.o_TL2;
                    }
                    catch (Exception)
                    {
                        // do nothing
                    }
                }
                else return "";
            }
            else
            {
                // With Subc, the values come from the calculated results. Outside PAR mode,
                // including EER, the first result decides. In PAR mode, compressor 1 of circuits 1
                // and 2 at operating point 1 is used.
                if (Output.CalcResList.Count > 0)
                    foreach (OpPointResult res in Output.CalcResList)
                    {
                        if (!Input.ModePAR)
                        {
                            t81 = res.TempLiquid;
                            break;
                        }
                        else
                        {
                            if (res.OppointNo == 1)
                            {
                                if (res.CircleNo == 1 && res.ComprNo == 1) t81 = res.TempLiquid;
                                if (res.CircleNo == 2 && res.ComprNo == 1) t82 = res.TempLiquid;
                            }
                        }
                    }
            }
            if (t81 > -200)
            {
                returnString = GetSchemaDrawing_Temp(8, t81, enUnits.t);
                if (t82 > -200) returnString += " (" + GetSchemaDrawing_Temp(8, t82, enUnits.t) + ")";
            }
            else returnString = "n/a";
            return returnString;
        }

        public virtual string GetSchemaDrawing_T10()
        {
            double tT2 = -200;
            // The useful superheat flag takes priority and adds TempUsefSuperh to the dew point.
            // For example, a dew point of -10 and a superheat of 10 give 0.0.
            if (Input.Flags_UsefulSuperheat)
            {
                tT2 = GetT0Dewpoint() + Input.TempUsefSuperh;
            }
            else
            {
                // In SuctionSuperheat mode TempSuction is a superheat added to the dew point. In
                // any other mode it is used as an absolute suction temperature.
                if (Input.SucTempMode == enSucTempMode.SuctionSuperheat)
                {
                    tT2 = GetT0Dewpoint() + Input.TempSuction;
                }
                else
                {
                    tT2 = Input.TempSuction;
                }
            }
            if (tT2 > -200)
            {
                return GetSchemaDrawing_Temp(10, tT2, enUnits.t);
            }
            return "n/a";
        }

        public virtual string GetSchemaDrawing_T21()
        {
            double t211 = -200;
            double t212 = -200;
            string returnString = "";
            // This is the same selection as the Subc branch of GetSchemaDrawing_T8, except that
            // the single-value path needs both PAR and EER to be off. The single-value path takes
            // the economizer temperature of the first result.
            if (Output.CalcResList.Count > 0)
                foreach (OpPointResult res in Output.CalcResList)
                {
                    if (!Input.ModePAR && !Input.ModeEER)
                    {
                        t211 = res.TempECO;
                        break;
                    }
                    else
                    {
                        if (res.OppointNo == 1)
                        {
                            if (res.CircleNo == 1 && res.ComprNo == 1) t211 = res.TempECO;
                            if (res.CircleNo == 2 && res.ComprNo == 1) t212 = res.TempECO;
                        }
                    }
                }
            if (t211 > -200)
            {
                returnString = GetSchemaDrawing_Temp(21, t211, enUnits.t);
                if (t212 > -200) returnString += " (" + GetSchemaDrawing_Temp(21, t212, enUnits.t) + ")";
            }
            else returnString = "n/a";
            return returnString;
        }

        public virtual string GetSchemaDrawing_T31()
        {
            double t = -200;
            // The else belongs to the inner if. So a missing Output or an empty list leaves -200,
            // which gives "n/a", while zero additional cooling capacity gives -201, which gives
            // "--".
            if (Output != null && Output.CalcResList.Count > 0)
                if (Convert.ToDouble(Output.CalcResList[0].CapacityAddc) > 0)
                    t = Output.CalcResList[0].OilCoolOutlTemp;
                else t = -201;
            if (t > -200) return GetSchemaDrawing_Temp(31, t, enUnits.t);
            if (t == -201) return "--";
            return "n/a";
        }

        public virtual string GetSchemaDrawing_TLI()
        {
            double t = -200;
            // This follows the GetSchemaDrawing_T31 pattern for the liquid injection temperature:
            // no results give "n/a", and no additional cooling capacity gives "--".
            if (Output != null && Output.CalcResList.Count > 0)
                if (Convert.ToDouble(Output.CalcResList[0].CapacityAddc) > 0)
                    t = Output.CalcResList[0].LiqInjectTemp;
                else t = -201;
            if (t > -200) return GetSchemaDrawing_Temp(99, t, enUnits.t);
            if (t == -201) return "--";
            return "n/a";
        }

        public virtual string GetSchemaDrawing_TI()
        {
            double t = -200;
            if (Output != null && Output.CalcResList.Count > 0)
            {
                // A result value of -200 or below becomes -201, so a present but empty value shows
                // "--", while missing results show "n/a".
                t = Output.CalcResList[0].TempMidPress;
                if (t <= -200) t = -201;
            }

            if (t > -200) return GetSchemaDrawing_Temp(98, t, enUnits.t);
            if (t == -201) return "--";
            return "n/a";
        }
        public virtual string GetSchemaDrawing_TWI()
        {
            double t = -200;
            // The input water temperature is formatted directly. Only a value at or below -200
            // gives "n/a".
            t = Input.WaterInTemp;
            if (t > -200) return GetSchemaDrawing_Temp(0, t, enUnits.t);
            return "n/a";
        }

        public virtual string GetSchemaDrawing_TWO()
        {
            double t = -200;
            // The first result's outlet water temperature follows the same "--" and "n/a" rules as
            // GetSchemaDrawing_TI.
            if (Output != null && Output.CalcResList.Count > 0)
            {
                t = Output.CalcResList[0].TempWaterOut;
                if (t <= -200) t = -201;
            }

            if (t > -200) return GetSchemaDrawing_Temp(98, t, enUnits.t);
            if (t == -201) return "--";
            return "n/a";
        }

        public virtual string GetSchemaDrawing_TL()
        {
            // The base version always gives "n/a" for the CircuitBoard point.
            return "n/a";
        }

        public virtual string GetSchemaDrawing_Temp(int no, double t, enUnits unt = enUnits.T)
        {
            // The base version ignores no. The value always has one decimal place and uses the
            // current culture's decimal separator, so 12.36 becomes "12.4". Converter.Units then
            // adds the unit text for the SI or IP setting.
            return t.ToString("0.0") + Converter.Units(unt, Input.Flags_IPUnits);
        }

        public virtual SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            return new SchemaDrawingDataResult();
        }
        public virtual SchemaDrawingDataResult GetSchemaDrawingData()
        {
            // Labels are filled only when the point list names a file and has points. Otherwise
            // the result is returned unchanged.
            SchemaDrawingDataResult result = GetSchemaDrawing_Points();

            if (result.FileName != "" && result.Point.Count > 0)
            {
                // zentrale Bestückung der Temperaturen
                SchemaDrawingDataResult.datarow dr = result.Find(enSchemaPoint.T1);
                if (dr != null) dr.text = GetSchemaDrawing_T1();
                dr = result.Find(enSchemaPoint.T3);
                if (dr != null) dr.text = GetSchemaDrawing_T3();
                dr = result.Find(enSchemaPoint.TC);
                if (dr != null) dr.text = GetSchemaDrawing_T5();
                dr = result.Find(enSchemaPoint.Tamb);
                // The ambient temperature comes from the first selected operating point in PAR or
                // EER mode, which needs at least one entry, and from the input otherwise.
                if (dr != null) dr.text = "tamb = " + GetSchemaDrawing_Temp(5, Input.ModePAR || Input.ModeEER ? Input.SelPerOpPoints[0].TempCA : Input.TempAmbient, enUnits.t);
                dr = result.Find(enSchemaPoint.TL);
                if (dr != null) dr.text = this.GetSchemaDrawing_T7();
                dr = result.Find(enSchemaPoint.T8);
                // This stays after the TL row, so schema_t7_* are already set when
                // GetSchemaDrawing_T8 reads them.
                if (dr != null) dr.text = this.GetSchemaDrawing_T8();
                dr = result.Find(enSchemaPoint.T0);
                // The evaporating temperature is taken from the first selected operating point in
                // PAR, EER or TORNEVAN mode.
                if (dr != null) dr.text = GetSchemaDrawing_Temp(9, Input.ModePAR || Input.ModeEER || Input.ModeTORNEVAN ? Input.SelPerOpPoints[0].Temp0 : Input.Temp0, enUnits.t);
                dr = result.Find(enSchemaPoint.T10);
                if (dr != null) dr.text = this.GetSchemaDrawing_T10();
                dr = result.Find(enSchemaPoint.T21);
                if (dr != null) dr.text = this.GetSchemaDrawing_T21();
                dr = result.Find(enSchemaPoint.T31);
                if (dr != null) dr.text = this.GetSchemaDrawing_T31();
                dr = result.Find(enSchemaPoint.TLI);
                if (dr != null) dr.text = this.GetSchemaDrawing_TLI();
                dr = result.Find(enSchemaPoint.TI);
                if (dr != null) dr.text = this.GetSchemaDrawing_TI();
                dr = result.Find(enSchemaPoint.TWI);
                if (dr != null) dr.text = this.GetSchemaDrawing_TWI();
                dr = result.Find(enSchemaPoint.TWO);
                if (dr != null) dr.text = this.GetSchemaDrawing_TWO();
                dr = result.Find(enSchemaPoint.CircuitBoard);
                if (dr != null) dr.text = this.GetSchemaDrawing_TL();
                dr = result.Find(enSchemaPoint.Compr);
                if (dr != null)
                {
                    // The compressor label starts empty. It gets the first result's compressor
                    // type, and the capacity step in parentheses when capacity preselection is off
                    // and both type and step are non-empty.
                    dr.text = "";
                    if (Output != null && Output.CalcResList.Count > 0)
                    {
                        dr.text += Output.CalcResList[0].ComprType;
                        if (!(Input.Flags_PreselCapa) && Output.CalcResList[0].ComprType != "" && !string.IsNullOrWhiteSpace(Output.CalcResList[0].CRStep))
                            dr.text += " (" + Output.CalcResList[0].CRStep + ")";
                    }
                    // With a second compressor group in PAR or EER mode, the localized circuit
                    // token followed by " 1 (2)" is added. This matches the parentheses format
                    // used for the second circuit's values.
                    if (Input.ModePAR || Input.ModeEER)
                    {
                        if (Input.NumbOfCompr2 > 0)
                            dr.text += " " + DataBase.Token("PAR_Circle", Options.Lang) + " 1 (2)";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// These five selection indices are stored with no check and default to 0.
        /// </summary>
        int selectedLimitDrawing = 0;
        public int SelectedLimitDrawing
        {
            get
            {
                return selectedLimitDrawing;
            }
            set
            {
                selectedLimitDrawing = value;
            }
        }

        private int selectedLimitDrawing_LT = 0;
        public int SelectedLimitDrawing_LT
        {
            get
            {
                return selectedLimitDrawing_LT;
            }
            set
            {
                selectedLimitDrawing_LT = value;
            }
        }

        private int selectedLimitDrawing_MT = 0;
        public int SelectedLimitDrawing_MT
        {
            get
            {
                return selectedLimitDrawing_MT;
            }
            set
            {
                selectedLimitDrawing_MT = value;
            }
        }

        private int selectedLimitDrawing_PA = 0;
        public int SelectedLimitDrawing_PA
        {
            get
            {
                return selectedLimitDrawing_PA;
            }
            set
            {
                selectedLimitDrawing_PA = value;
            }
        }

        private int selectedLimitDrawing_EJ = 0;
        public int SelectedLimitDrawing_EJ
        {
            get
            {
                return selectedLimitDrawing_EJ;
            }
            set
            {
                selectedLimitDrawing_EJ = value;
            }
        }

        #region Scale drawing

        /// <summary>
        /// oppoint is 1-based, and 0 means the single input condensing temperature. A point that
        /// cannot be found gives -200.
        /// </summary>
        public virtual double GetLimitsDrawingData_TC(int oppoint = 0)
        {
            double t = -200;
            if (oppoint == 0) t = Input.TempCond;
            else
            {
                // In EER mode the first result whose OppointNo matches is used. In other modes,
                // entry oppoint - 1 of SelPerOpPoints is used if the list has that many entries.
                if (Input.ModeEER)
                {
                    if (Output != null && Output.CalcResList.Count > 0)
                        foreach (OpPointResult res in Output.CalcResList)
                            if (res.OppointNo == oppoint)
                            {
                                t = res.TempCond;
                                break;
                            }
                }
                else
                {
                    if (Input.SelPerOpPoints.Count >= (oppoint))
                        t = Input.SelPerOpPoints[oppoint - 1].TempCA;
                }
            }
            return t;
        }

        public virtual string GetLimitsDrawingData_Limitclass(string compr)
        {
            string returnString = "";
            return returnString;
        }

        public virtual string GetLimitsDrawingData_Opmode(string compr)
        {
            string returnString = "";
            return returnString;
        }

        public virtual int GetLimitsDrawingData_CR()
        {
            return 0;
        }

        /// <summary>
        /// Both the OEM and the Backoffice groups map to "OEM". Every other group gives an empty
        /// string.
        /// </summary>
        public virtual string GetLimitsDrawingData_UserGrp()
        {
            string usergroup = "";
            if (Options.UserGroup == enUserGroup.OEM || Options.UserGroup == enUserGroup.Backoffice) usergroup = "OEM";
            return usergroup;
        }

        public virtual LimitsDrawingDataResult GetLimitsDrawingData_OpPoints(LimitsDrawingDataResult limits)
        {
            // The passed object is cleared and refilled, then returned as the same instance.
            limits.Temp0.Clear();
            limits.TempC.Clear();

            // In multi-point modes one entry is added per operating point up to NumbOfOpPoints. An
            // operating point that is not in SelPerOpPoints gets 9999 for both values, so the
            // index positions stay aligned.
            if (Input.ModePAR || Input.ModeEER || InheritedModule == enModulID.COMPAX)
            {
                for (int i = 0; i < Input.NumbOfOpPoints; i++)
                {
                    if (Input.SelPerOpPoints.Count > i)
                    {
                        limits.Temp0.Add(Input.SelPerOpPoints[i].Temp0);
                        limits.TempC.Add(GetLimitsDrawingData_TC(i + 1));
                    }
                    else
                    {
                        limits.Temp0.Add(9999);
                        limits.TempC.Add(9999);
                    }
                }
            }
            else
            {
                // In single-point mode Input.NumbOfOpPoints is set to 1 as a side effect, so the
                // loop below handles exactly the one entry added here.
                limits.Temp0.Add(Input.Temp0);
                limits.TempC.Add(GetLimitsDrawingData_TC());
                Input.NumbOfOpPoints = 1;
            }

            for (int i = 0; i < Input.NumbOfOpPoints; i++)
            {
                if (limits.Temp0.Count > i && limits.TempC.Count > i)
                {
                    // When BaseTemp is Evap, both values of the point are replaced by TE_TempRef's
                    // O_T0D and O_TCD outputs. A non-zero return gives 9999 for both. A thrown
                    // exception is changed into a non-zero code, so it takes the same path.
                    if (Input.BaseTemp == enBaseTemp.Evap)
                    {
                        var functionResult = 0;
                        var function = new TE_TempRef(Input, limits.Temp0[i], limits.TempC[i]);
                        try { functionResult = function.Invoke(false); } catch (Exception) { functionResult = -999992; }
                        if (functionResult == 0)
                        {
                            limits.Temp0[i] = function.O_T0D;
                            limits.TempC[i] = function.O_TCD;
                        }
                        else
                        {
                            limits.Temp0[i] = 9999;
                            limits.TempC[i] = 9999;
                        }
                    }
                    // For R744 with F_Control, the Temp0 value is replaced by TE_TempPress's O_P
                    // output, or by 9999 on failure. This runs after the Evap step and uses that
                    // step's output.
                    if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.F_Control)
                    {
                        var functionResult = 0;
                        var function = new TE_TempPress(Input, limits.Temp0[i]);
                        try { functionResult = function.Invoke(false); } catch (Exception) { functionResult = -999991; }
                        if (functionResult == 0)
                        {
                            limits.Temp0[i] = function.O_P;
                        }
                        else
                        {
                            limits.Temp0[i] = 9999;
                        }
                        // With PressOpti, TempC becomes the manual condensing pressure if one is
                        // set. Otherwise it becomes the optimized pressure of the first result, or
                        // 9999 when there are no results.
                        if (Input.OpMode == enOpMode.PressOpti)
                        {
                            if (Input.CondPressManu)
                            {
                                limits.TempC[i] = Input.CondPress;
                            }
                            else
                            {
                                if (Output != null && Output.CalcResList.Count > 0)
                                    limits.TempC[i] = Output.CalcResList[0].OptimCondPress;
                                else
                                    limits.TempC[i] = 9999;
                            }

                        }
                        else
                        {
                            // In any other operating mode TempC is passed through TE_TempPress in
                            // the same way as Temp0, with 9999 on failure.
                            var functionResult2 = 0;
                            var function2 = new TE_TempPress(Input, limits.TempC[i]);
                            try { functionResult2 = function2.Invoke(false); } catch (Exception) { functionResult2 = -999990; }
                            if (functionResult2 == 0)
                            {
                                limits.TempC[i] = function2.O_P;
                            }
                            else
                            {
                                limits.TempC[i] = 9999;
                            }
                        }
                    }
                }
            }

            return limits;
        }
        #endregion
    }
}
