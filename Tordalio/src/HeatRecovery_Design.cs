/*
 * Prepares and runs the heat recovery design library call for a CO2 booster system. The
 * constructor reads refrigerant inlet temperature, mass flow, pressure and capacity from an
 * earlier CO2 booster design output, then packs the enabled heat recovery circuits into Input.
 * Execute passes Input to TordalioDLL and stores the result code. GetThCurve turns one heat
 * exchanger of the output into a temperature-over-enthalpy point list for drawing.
 */
using BelraNex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Tordalio
{
    public class HeatRecovery_Design : TordalioFunction {
        //-------------------------------------------------------------
        // Properties
        //-------------------------------------------------------------
        public BelraNex.HeatRecovery_Design_Input Input {
            get; set;
        } = new BelraNex.HeatRecovery_Design_Input();

        public BelraNex.HeatRecovery_Design_Output Output {
            get; set;
        } = new BelraNex.HeatRecovery_Design_Output();


        //-------------------------------------------------------------
        public static PointF[] GetThCurve(BelraNex.HeatRecovery_Design_Output output, int index, bool fluidCurve) {
            List<PointF> points = new List<PointF>();
            for (int i = 0; i < output.o_HXArray[index].o_RefrThCurve.Length; i++) {
                float x; 
                float y;
                if (i == 0) {
                    if (fluidCurve) {
                        x = (float)output.o_HXArray[index].o_FluidThCurve[i].o_H1;
                        y = (float)output.o_HXArray[index].o_FluidThCurve[i].o_T1;
                    }
                    else {
                        x = (float)output.o_HXArray[index].o_RefrThCurve[i].o_H1;
                        y = (float)output.o_HXArray[index].o_RefrThCurve[i].o_T1;
                    }
                    points.Add(new PointF(x, y));
                }
                if (fluidCurve) {
                    x = (float)output.o_HXArray[index].o_FluidThCurve[i].o_H2;
                    y = (float)output.o_HXArray[index].o_FluidThCurve[i].o_T2;
                }
                else {
                    x = (float)output.o_HXArray[index].o_RefrThCurve[i].o_H2;
                    y = (float)output.o_HXArray[index].o_RefrThCurve[i].o_T2;
                }
                points.Add(new PointF(x, y));
            }

            // The list is reversed when its first point lies to the right of its last, so the
            // first point's X never exceeds the last point's X.
            if (points.Count > 1) {
                if (points[0].X > points[points.Count - 1].X) {
                    // second point is on the left of first point
                    points.Reverse();
                }
            }
            return points.ToArray();
        }

        //-------------------------------------------------------------
        /// <summary></summary>
        public HeatRecovery_Design(CalculationInput input, CO2CALC_CO2BoosterDesign co2Design) {
            // The library flag is 1 for IP units and 0 otherwise.
            Input.i_Flags = (input.Flags_IPUnits ? 1 : 0);

            // In parallel mode the inlet temperature is T1 of the first entry in data block 2
            // whose Nr1 is 24, or -999 if there is none, and the mass flow sums blocks 1 and 2;
            // otherwise block 1's TH and M are used.
            if (input.IsCo2ParallelMode) {
                CO2CALC_CO2BoosterDesign_SP co2Nr25 = FindOutDataEntry(co2Design.Output.o_Data[2], 24, -1);
                if (co2Nr25 != null) {
                    Input.i_RefrInTemperature = co2Nr25.T1;
                } else {
                    Input.i_RefrInTemperature = -999;
                }
                Input.i_RefrMassflow = co2Design.Output.o_Data[1].M + co2Design.Output.o_Data[2].M;
            } else {
                Input.i_RefrInTemperature = co2Design.Output.o_Data[1].TH;
                Input.i_RefrMassflow = co2Design.Output.o_Data[1].M;
            }
            // Pressure is P2 of block 1's first entry whose Nr1 is 2, or 0 if no such entry
            // exists.
            CO2CALC_CO2BoosterDesign_SP pSuction = FindOutDataEntry(co2Design.Output.o_Data[1], 2, -1);
            if (pSuction != null) {
                Input.i_RefrPressure = pSuction.P2;
            } else {
                Input.i_RefrPressure = 0;
            }
            Input.i_TotalCapacity = co2Design.Output.o_Data[1].QC;

            int i_NoHX = 0;
            // Only the enabled circuits among the three are packed, in order, into the front of
            // i_Array; for example, with circuits 0 and 2 enabled they fill slots 0 and 1 and
            // i_NoHX becomes 2.
            for (int hc = 0; hc < 3; hc++) {
                if (input.GetCo2HeatRecovery(hc)) {
                    Input.i_Array[i_NoHX]. i_Capacity = input.GetCo2HcCapacity(hc);
                    Input.i_Array[i_NoHX]. i_FluidInTemperature = input.GetCo2HcFluidInTemperature(hc);
                    Input.i_Array[i_NoHX]. i_FluidOutTemperature = input.GetCo2HcFluidOutTemperature(hc);
                    Input.i_Array[i_NoHX]. i_FluidSpecHeatCapacity = input.GetCo2HcFluidSpecificHeatCapacity(hc);
                    Input.i_Array[i_NoHX]. i_MinPinchPoint = input.GetCo2HcMinPinchPoint(hc);
                    i_NoHX++;
                }
            }
            Input.i_NoHX = i_NoHX;
        }

        /// <summary>
        /// Returns the first non-null entry whose Nr1 and Nr2 both match, where a negative argument
        /// matches any value; returns null when nothing matches.
        /// </summary>
        private CO2CALC_CO2BoosterDesign_SP FindOutDataEntry(CO2CALC_CO2Booster_OutData data, int nr1, int nr2) {
            CO2CALC_CO2BoosterDesign_SP rv = null;
            foreach (CO2CALC_CO2BoosterDesign_SP sp in data.SP) {
                if (sp != null) {
                    if (nr1 < 0 || sp.Nr1 == nr1) {
                        if (nr2 < 0 || sp.Nr2 == nr2) {
                            rv = sp;
                            break;
                        }
                    }
                }
            }
            return rv;
        }

        protected override void Execute() {
            this.Output = TordalioDLL.HeatRecovery_Design(this.Input);
            // Copies the library's result code into the inherited error field.
            this.error = Output.result;
        }

    }
}
