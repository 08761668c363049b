/*
 * Builds the input record for one circuit and one operating point of a TordalioDLL.WBCFG_Package
 * calculation, then runs it. The record combines three sources: compressor, temperature and motor
 * data from the CalculationInput, the edition number from GlobalOptions, and flags, method and the
 * TM, TL and TLC temperatures from a prepared WBCFG_Package_Input. Input is public, so it can be
 * adjusted before Execute.
 */
using BelraNex;
using System;


namespace Tordalio
{
    public class WBCFG_Package : TordalioFunction
    {
        public BelraNex.WBCFG_Package_Input Input { get; set; } = new BelraNex.WBCFG_Package_Input();
        public BelraNex.WBCFG_Package_Output Output { get; set; } = new BelraNex.WBCFG_Package_Output();

        public string ErrorText
        {
            get
            {
                return Output.o_Err;
            }
        }

        public int Hint1
        {
            get
            {
                return Output.o_Hint1;
            }
        }

        public int Hint2
        {
            get
            {
                return Output.o_Hint2;
            }
        }

        public WBCFG_Package(CalculationInput input, GlobalOptions options, int circle, int oppoint, WBCFG_Package_Input pkginput)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_Flags = input.Flags;
            Input.i_Mode = (int)input.Method;
            Input.i_Modul = (int)input.ModulID;
            Input.i_Serie = Converter.SeriesNo(input);
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            // For the HHK module with PreselCapa set, the edition code is forced to 0.
            if (input.ModulID == enModulID.HHK && input.Flags_PreselCapa)
            {
                Input.i_CC = 0;
            }

            if (input.ModePAR)
            {
                // Ten compressor slots are cleared, and those below the circuit's compressor count
                // are filled from the per-compressor selection. With a count of 3, slots 0 to 2
                // get type, share and InclCR, and slots 3 to 9 stay empty with a share of 0. A
                // circle other than 1 or 2 leaves i_NC unchanged and every slot empty.
                for (int i = 0; i <= 9; i++)
                {
                    Input.i_TTyp[i] = "";
                    Input.i_Part[i] = 0;
                    Input.i_BCR[i] = false;
                    if (circle == 1)
                    {
                        Input.i_NC = input.NumbOfCompr1;
                        if (Input.i_NC > i)
                        {
                            CalculationInput.selpercomprdata pc = input.GetSelPerCompr(i, circle);
                            // A null type leaves the slot's type empty, but its share and InclCR
                            // are still copied.
                            if (pc.Ctype != null)
                            {
                                Input.i_TTyp[i] = pc.Ctype;
                            }
                            Input.i_Part[i] = (float)pc.Part;
                            Input.i_BCR[i] = pc.InclCR;
                        }
                    }
                    if (circle == 2)
                    {
                        Input.i_NC = input.NumbOfCompr2;
                        if (Input.i_NC > i)
                        {
                            CalculationInput.selpercomprdata pc = input.GetSelPerCompr(i, circle);
                            if (pc.Ctype != null)
                            {
                                Input.i_TTyp[i] = pc.Ctype;
                            }
                            Input.i_Part[i] = (float)pc.Part;
                            Input.i_BCR[i] = pc.InclCR;
                        }
                    }
                }
            }
            else
            {
                // Without PAR mode one compressor takes the full share of 100 in slot 0. The other
                // slots are not touched.
                Input.i_NC = 1;
                Input.i_TTyp[0] = input.ComprType;
                Input.i_Part[0] = 100.0f;
            }

            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_Q = input.Capacity;
            Input.i_Alt = Converter.EqualOrIndivSteps(input, circle);
            // External frequency control replaces the value from Converter.EqualOrIndivSteps with
            // 1.
            if (input.PowerCtrlType == enPowCtrlType.FIExternal)
            {
                Input.i_Alt = 1;
            }

            // An oppoint of 0 selects the single-point temperatures; any other value selects
            // SelPerOpPoints[oppoint - 1].
            if (oppoint == 0)
            {
                Input.i_T0 = input.Temp0;
                Input.i_TC = input.TempCond;
            }
            else
            {
                Input.i_T0 = input.SelPerOpPoints[oppoint - 1].Temp0;
                // In EER mode TempDiffCond is added to the point's TempCA, so a TempCA of 40 with
                // a difference of 5 gives a TC of 45.
                if (input.ModeEER)
                {
                    Input.i_TC = input.SelPerOpPoints[oppoint - 1].TempCA + input.TempDiffCond;
                }
                else
                {
                    Input.i_TC = input.SelPerOpPoints[oppoint - 1].TempCA;
                }
            }
            Input.i_TS = input.TempSuction;
            // This replaces the i_Flags set from input.Flags above, so the flags sent are those of
            // pkginput.
            Input.i_Flags = pkginput.i_Flags;
            Input.i_Method = pkginput.i_Method;
            Input.i_TM = pkginput.i_TM;
            Input.i_TL = pkginput.i_TL;
            Input.i_TLC = pkginput.i_TLC;
            // R717 uses the external oil cooling settings instead. The method number is the enum
            // value, and TOL is the maximum gas temperature or the oil injection temperature.
            // Auto, ConstantInjection and any other value give a TOL of 0.
            if (input.Refrigerant != enRef.R717)
            {
                Input.i_TOC = Converter.AddCoolingNo(input.CoolingMethod);
                Input.i_TOL = input.TempMaxDischrg;
            }
            else
            {
                Input.i_TOC = (int)input.ExternalOilCoolingMethod;
                switch (input.ExternalOilCoolingMethod)
                {
                    case enExternalOilCooling.MaxGasTemp:
                        Input.i_TOL = input.ExternalOilCoolingMaxGasTemp;
                        break;
                    case enExternalOilCooling.OilInjectionTemp:
                        Input.i_TOL = input.ExternaltOilCoolingOilInjectionTemp;
                        break;
                    case enExternalOilCooling.Auto:
                    case enExternalOilCooling.ConstantInjection:
                    default:
                        Input.i_TOL = 0;
                        break;
                }
            }
            Input.i_TN = input.TempUsefSuperh;
            Input.i_PDE = 0;
            Input.i_PDC = 0;
            // The motor series is sent only when PreselCapa is set; otherwise the value is 0.
            Input.i_Mot = input.Flags_PreselCapa ? (int)input.MotorSeries : 0;
            Input.i_Freq = (int)input.PowerFrequence;
            Input.i_OV = input.MotorVoltage;
            Input.i_FCF = input.FCMotorFrequence;
            Input.i_FCV = input.FCVoltage;
            Input.i_FCOF = input.FCPowerFrequence;
            Input.i_FCMV = input.FCMaxVoltage;
            Input.i_OP = Converter.OpModeDLLNo(input, false);
            Input.i_SP = (float)input.ComprRPM;

            if (input.PowerCtrlType == enPowCtrlType.FIExternal) // OL Type D
            {
                Input.i_FI = 2;
            }
            else
            {
                Input.i_FI = 0;
            }
        }

        protected override void Execute()
        {

            Output = TordalioDLL.WBCFG_Package(Input);

            error = Output.result;
        }
    }
}
