/*
 * Builds the input for the external CO2 booster design calculation from a CalculationInput and the
 * global options, then runs it through TordalioDLL. The constructor fills every value: the system
 * flags, one i_OC entry per stage (0 low temperature, 1 medium temperature, 2 parallel), then the
 * frequency, voltage and ejector data, with FillCompressorsTypes supplying each stage's
 * compressors. Execute sends Input to the DLL, replaces Output and copies its result code into
 * error, and can append both structures as JSON to the dump file.
 */
using System;
using Tordalio;
using BelraNex;

namespace Tordalio
{
    public class CO2CALC_CO2BoosterDesign : TordalioFunction
    {
        /// <summary>
        /// The field initializers for input and output run before this body, so Input is already a
        /// new object here. Several parallel-stage values copy the medium-temperature ones, so the
        /// MT entries must be set before the PA lines that read them.
        /// </summary>
        public CO2CALC_CO2BoosterDesign(CalculationInput input, GlobalOptions options)
        {
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;

			// Startparameter setzen
			Input.i_System = input.SystemDesign == enSystemDesign.CO2GustavLorentzen ? 1 : 0;	// CO2-Schaltungsarchitektur Parameter: 1 = GL / 0 = W
			// i_Flags is a bit set: 1 for IP units, 2 for capacity preselection and 1024 for a
			// deheater; every other bit stays 0.
			Input.i_Flags = 0;
            if ((options.IpUnits) ) Input.i_Flags |= 1;
            if (input.Flags_PreselCapa) Input.i_Flags |= 2;
            if (input.Flags_CO2Deheater) Input.i_Flags |= 1024;
			// CO2-Schaltungsarchitektur: Stufen
			Input.i_WithLtStage		= input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT) ? 1 : 0;
			Input.i_WithPaStage		= input.Co2EnabledStage.HasFlag(enCo2StageEnable.PA) ? 1 : 0;
            
            // i_OC - Parameter
            FillCompressorsTypes(input, STAGE_LT);
            FillCompressorsTypes(input, STAGE_MT);
            FillCompressorsTypes(input, STAGE_PA);

            // The LT internal heat exchanger depends only on Flags_CO2Iwt. The IHX capacity goes
            // to MT outside parallel mode and to PA in parallel mode, so at most one of entries 1
            // and 2 gets IWT1 = 1.
            if (input.Flags_CO2Iwt)
            {
                Input.i_OC[0].IWT1		= 1;
                Input.i_OC[0].dIWT1		= input.Co2IwtTkStage;
            }
            else
            {
                Input.i_OC[0].IWT1 = 0;
                Input.i_OC[0].dIWT1 = 0;
            }

            if (input.IsCo2ParallelMode == false && input.Flags_CO2IHXParallel)
            {
                Input.i_OC[1].IWT1		= 1;
                Input.i_OC[1].dIWT1		= input.Co2IHXParallelCapacity;
            }
            else
            {
                Input.i_OC[1].IWT1 = 0;
                Input.i_OC[1].dIWT1 = 0;
            }

            if (input.IsCo2ParallelMode && input.Flags_CO2IHXParallel)
            {
                Input.i_OC[2].IWT1 = 1;
                Input.i_OC[2].dIWT1 = input.Co2IHXParallelCapacity;
            }
            else
            {
                Input.i_OC[2].IWT1 = 0;
                Input.i_OC[2].dIWT1 = 0;
            }

            Input.i_OC[0].FI		= Converter.PowerCtrlType2FI(input.PowerCtrlTypeAry[STAGE_LT]);
			Input.i_OC[1].FI		= Converter.PowerCtrlType2FI(input.PowerCtrlTypeAry[STAGE_MT]);
			Input.i_OC[2].FI		= 2;

            Input.i_OC[0].OP = 1;
            // MT uses operation code 5 in transcritical mode and 1 otherwise; PA takes whatever MT
            // got, and LT is always 1.
            Input.i_OC[1].OP = input.OpModeArray[STAGE_MT] == enOpMode.HHK_CO2transcr ? 5 : 1;
            Input.i_OC[2].OP = Input.i_OC[1].OP;

            Input.i_OC[0].Serie		= Converter.SeriesNo(input, false, enCO2Step.LT);
			Input.i_OC[1].Serie		= Converter.SeriesNo(input, false, enCO2Step.MT);
			Input.i_OC[2].Serie		= Converter.SeriesNo(input, false, enCO2Step.PA);

			Input.i_OC[0].QU		= input.CapacityArray[STAGE_LT];
			Input.i_OC[1].QU		= input.CapacityArray[STAGE_MT];
			Input.i_OC[2].QU		= 0;

			// Betriebsbedingungen
			Input.i_OC[0].T0		= input.Temp0Array[STAGE_LT];
			Input.i_OC[1].T0		= input.Temp0Array[STAGE_MT];
			Input.i_OC[2].T0		= 0;

			Input.i_OC[0].TC		= 0;
			// In transcritical mode TC carries the high pressure, but only when
			// Flags_CO2HighPressure is set (otherwise 0). In subcritical mode it carries the MT
			// condensing temperature.
			if (input.OpModeArray[STAGE_MT] == enOpMode.HHK_CO2transcr) {
                Input.i_OC[1].TC	= input.Flags_CO2HighPressure ? input.HighPressure : 0;
            } else {
                Input.i_OC[1].TC	= input.TempCondArray[STAGE_MT];
            }
            Input.i_OC[2].TC		= 0;

			Input.i_OC[0].TS		= input.TempSuctionArray[STAGE_LT];
			Input.i_OC[1].TS		= input.TempSuctionArray[STAGE_MT];
			Input.i_OC[2].TS		= 0;

			Input.i_OC[0].TL		= input.TempSubCoolExtArray[STAGE_LT];
			Input.i_OC[1].TL		= input.TempSubCoolExtArray[STAGE_MT];
			Input.i_OC[2].TL		= 0;

			Input.i_OC[0].TLc		= 0;
			Input.i_OC[0].TGC		= 0;
			// Transcritical mode passes the gas cooler temperature with no internal subcooling,
			// and subcritical mode passes internal subcooling with no gas cooler temperature. PA
			// copies whichever pair MT received.
			if (input.OpModeArray[STAGE_MT] == enOpMode.HHK_CO2transcr) {
                Input.i_OC[1].TLc	= 0;
                Input.i_OC[1].TGC	= input.TempGasCooler;
            } else {
                Input.i_OC[1].TLc	= input.TempSubCoolIntArray[STAGE_MT];
                Input.i_OC[1].TGC	= 0;
            }
            Input.i_OC[2].TLc		= Input.i_OC[1].TLc;
			Input.i_OC[2].TGC		= Input.i_OC[1].TGC;

            Input.i_OC[0].TN        = input.Flags_UsefulSuperheat ? input.TempUsefSuperhArray[STAGE_LT] : 0;
			Input.i_OC[1].TN		= input.Flags_UsefulSuperheat ? input.TempUsefSuperhArray[STAGE_MT] : 0;
			Input.i_OC[2].TN		= input.Flags_UsefulSuperheat ? input.TempUsefSuperhArray[STAGE_PA] : 0;

			Input.i_OC[0].TDS		= input.Flags_CO2Deheater ? input.TempDeheatArray[STAGE_LT] : 0;
			Input.i_OC[1].TDS		= 0;
			Input.i_OC[2].TDS		= 0;

			Input.i_OC[0].MP		= 0;
			Input.i_OC[1].MP		= input.MediumPressure;
			Input.i_OC[2].MP		= 0;

			Input.i_OC[0].FCF		= 0;
			Input.i_OC[1].FCF		= 0;
			Input.i_OC[2].FCF		= 0;

			// Motor frequencies are sent only without preselection, and only for stages whose
			// power control type is not None. Otherwise FCF keeps the 0 set above, and PA is
			// always 0.
			if (!input.Flags_PreselCapa) {
				if (input.PowerCtrlTypeAry[STAGE_LT] != enPowCtrlType.None) Input.i_OC[0].FCF = input.FCMotorFrequAry[STAGE_LT];
				if (input.PowerCtrlTypeAry[STAGE_MT] != enPowCtrlType.None) Input.i_OC[1].FCF = input.FCMotorFrequAry[STAGE_MT];
				Input.i_OC[2].FCF = 0;
			}

			Input.i_OC[0].AC		= 0;
			Input.i_OC[1].AC		= 0;
            Input.i_OC[2].AC		= input.Flags_CO2ParallelSideload ? input.Co2ParallelSideloadCapacity : 0;
            
            // Parameter für den "überstimmenden" COMPPROP-Aufruf
			Input.i_Freq			= (int)input.PowerFrequence;
			Input.i_OV				= input.MotorVoltage;
			Input.i_FCV				= input.MotorVoltage;

            Input.i_WithEjector     = input.CO2EjectorEnabled;
            // Index 3 of the count and op-mode arrays holds the ejector settings, after the three
            // stage indexes.
            Input.EjectorOpCond.NE   = input.ComprCountArray[3];
            Input.EjectorOpCond.Serie = Converter.SeriesNo(input, false, enCO2Step.EJ);
            Input.EjectorOpCond.OP   = enOpMode.Ejec_Control == input.OpModeArray[3] ? 0 : 0;
            // The type array always has 10 slots. The first NE slots get a type from
            // GetCO2EjektorTyp and the rest get empty strings, so NE = 3 fills slots 0..2. An NE
            // above 10 still fills only 10 slots.
            Input.EjectorOpCond.Ejectors = new String[10];
            for (int i = 0; i < 10; i++) 
                Input.EjectorOpCond.Ejectors[i] = i < Input.EjectorOpCond.NE ? input.GetCO2EjektorTyp(i) : "";
		}

        /// <summary>
        /// Copies one stage's compressor count into i_OC and fills the first NC slots of Typ and
        /// Part. With preselection, types stay blank, Part takes the ratios, and Alt becomes 1 once
        /// a ratio differs from a nonzero predecessor. For example, ratios 50, 50 give Alt 0,
        /// ratios 60, 40 give Alt 1, and ratios 0, 30 give Alt 0. Without preselection, Part is 0
        /// and Typ takes the given types.
        /// </summary>
        private void FillCompressorsTypes(CalculationInput input, int stage)
        {
            // i_OC-Array
            Input.i_OC[stage].NC = input.ComprCountArray[stage];
            if (input.Flags_PreselCapa) {
                bool alt = true;
                float prt = 0; 
                for (int i=0; i<Input.i_OC[stage].NC; i++) {
                    Input.i_OC[stage].Typ[i]  = "";
                    Input.i_OC[stage].Part[i] = input.ComprRatioArray[stage, i];
                    if (prt != 0 && input.ComprRatioArray[stage, i] != prt) alt = false;
                    prt = input.ComprRatioArray[stage, i];
                }
                Input.i_OC[stage].Alt = alt ? 0 : 1;
            } else {
                for (int i=0; i<Input.i_OC[stage].NC; i++) {
                    Input.i_OC[stage].Typ[i]    = input.ComprTypeArray[stage, i];
                    Input.i_OC[stage].Part[i]   = 0;
                }
            }
		}
        #region Properties

        BelraNex.CO2CALC_CO2BoosterDesign_Input input = new BelraNex.CO2CALC_CO2BoosterDesign_Input();
        BelraNex.CO2CALC_CO2BoosterDesign_Output output = new BelraNex.CO2CALC_CO2BoosterDesign_Output();
        
        public BelraNex.CO2CALC_CO2BoosterDesign_Input Input {
            get { return input; }
            set { input = value; }
        }

        public BelraNex.CO2CALC_CO2BoosterDesign_Output Output {
            get { return output; }
        }

        public string ErrorText {
			get { return output.o_Err; }
		}

        public string ErrorText2 {
            get { return output.o_Err2.ToString(); }
        }

        private const int STAGE_LT = 0;
        private const int STAGE_MT = 1;
        private const int STAGE_PA = 2;

        #endregion

        protected override void Execute()
        {
            output = (CO2CALC_CO2BoosterDesign_Output)TordalioDLL.CO2CALC_CO2BoosterDesign(input);
			this.error = output.result;

            if (GlobalOptions.DumpDllCalls)
            {
                try 
                { 
                    // The dump is appended as two header lines, then the input and output JSON
                    // inside brackets, separated by a comma. Any failure while writing is caught
                    // and ignored, so error and output stay as the DLL set them.
                    using (System.IO.FileStream stream = System.IO.File.Open(GlobalOptions.DllCallDumpFile, System.IO.FileMode.Append))
                    {
                        var wr = new System.IO.StreamWriter(stream);
                        wr.WriteLine("--- CO2BoosterDesign ---");
                        wr.WriteLine("[Aufrufparameter]");
                        wr.WriteLine("[");
                        // The writer is flushed before each serializer call because
                        // DataContractJsonSerializer writes directly to BaseStream. Without the
                        // flush, buffered text would land after the JSON.
                        wr.Flush();

                        var ser1 = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BelraNex.CO2CALC_CO2BoosterDesign_Input));
                        ser1.WriteObject(wr.BaseStream, input);
                        wr.WriteLine(",");
                        wr.Flush();

                        var ser2 = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BelraNex.CO2CALC_CO2BoosterDesign_Output));
                        ser2.WriteObject(wr.BaseStream, output);
                        wr.WriteLine("]");
                        wr.Flush();

                        stream.Close();
                    } 
                }
                catch { }
            }
        }
    }

}
