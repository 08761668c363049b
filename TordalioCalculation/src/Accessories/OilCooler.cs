/*
 * Configures an oil cooler accessory and sizes it for the compressors of a calculation. Its
 * settings live in Calculation.Input, so the properties here are views onto that shared input.
 * Calculate picks an operating point from Calculation.Output.CalcResList with GetCalcResPoints. It
 * then runs the air or water design routine (SACC_OCADesign or SACC_OCWDesign) through
 * CalculateAir_DLL or CalculateWater_DLL, which write each compressor's Result list.
 * GetAccessoryTypeList supplies the selectable cooler types from the product database, filtered by
 * cooler kind and refrigerant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelraNex;

namespace Tordalio.Accessories
{
	public class OilCooler : AccessoryBase
	{
		#region Settings

		/// <summary>
		/// Kann man auswählen, darf aber nicht existieren
		/// </summary>
		public override bool Enabled
		{
			get { return Calculation.Input.OilCoolerEnabled; }
			set 
			{ 
				// Only a real change writes the input, recalculates and raises the event, so
				// assigning the current value again has no side effects.
				if (Calculation.Input.OilCoolerEnabled != value)
				{
					Calculation.Input.OilCoolerEnabled = value;
					Calculate();
					FireOnEnabledEvent();
				}
			}
		}
		#endregion

		public override enAccOpPoints SelectedOpPoint
		{
			get
			{
				return Calculation.Input.OilCoolerSelectedOpPoint;
			}
			set
			{
				Calculation.Input.OilCoolerSelectedOpPoint = value;
			}
		}

		public override string GetSelectedAccessoryType(int index)
		{
			return Calculation.Input.GetOilCoolerSelectedType(index);
		}

		public override void SetSelectedAccessoryType(int index, string type)
		{
			Calculation.Input.SetOilCoolerSelectedType(index, type);
		}

		#region Properties
		/// <summary>
		/// [°c]
		/// </summary>
		public double EnvrionmentTemperature
		{
			get { return Calculation.Input.OilCoolerEnvrionmentTemperature; }
			set { Calculation.Input.OilCoolerEnvrionmentTemperature = value; }
		}

		/// <summary>
		/// [°c]
		/// </summary>
		public double WaterInletTemperature
		{
			get { return Calculation.Input.OilCoolerWaterInletTemperature; }
			set { Calculation.Input.OilCoolerWaterInletTemperature = value; }
		}

		/// <summary>
		/// Read-only here; SetType is the way to change it, because the compressors' type lists
		/// depend on it.
		/// </summary>
		public override enAccKind Type { get { return Calculation.Input.OilCoolerType; } }

		#endregion
		#region Methods
		/// <summary>
		/// Each compressor's choice list is rebuilt for the new kind and its selection is reset to
		/// index 0, since an index into the old list would point at the wrong entry.
		/// </summary>
		public void SetType(enAccKind type)
		{
			Calculation.Input.OilCoolerType = type;
			foreach (AccessoryCompressor compr in Compressors)
			{
				compr.AccessoryTypes = GetAccessoryTypeList(compr.CompressorType);
				compr.SelectedAccessory = 0;
			}
		}

		public override void Init(CalculationBase calc)
		{
			base.Init(calc);

			// This recalculates and raises the event only when the input was not already enabled.
			Enabled = true;
			SetType(enAccKind.OilCoolerAir);
			InitTemperatures();
		}

		/// <summary>
		/// Initializes the temperatures depending on units.
		/// </summary>
		private void InitTemperatures()
		{
			// Metric defaults are 32 and 27 °C; with IP units they are 90 and 80 °F, so the values
			// must be re-initialised if the unit system changes.
			if (!Calculation.Options.IpUnits)
			{
				EnvrionmentTemperature = 32;
				WaterInletTemperature = 27;
			}
			else
			{
				// °F
				EnvrionmentTemperature = 90;
				WaterInletTemperature = 80;
			}
		}

		public override void Reset()
		{
			base.Reset();
			// Returns the operating-point choice to automatic, so Calculate again uses the point
			// with the highest total capacity.
			SelectedOpPoint = enAccOpPoints.Automatic;
		}

		protected override void PrepareInputData()
		{
			base.PrepareInputData();
			// Both temperatures are passed on whatever the cooler kind; the design routine reads
			// the one it needs.
			Calculation.Input.Acc_TAmb = EnvrionmentTemperature;
			Calculation.Input.Acc_TWater = WaterInletTemperature;
		}

		/// <summary>
		/// Returns all possible oil cooler types.
		/// </summary>
		public List<AccessoryOption<enAccKind>> Types
		{
			get
			{
				// Exactly two entries, air then water; the one matching the current Type is
				// flagged as selected.
				List<AccessoryOption<enAccKind>> types = new List<AccessoryOption<enAccKind>>();
				AccessoryOption<enAccKind> optionAir = new AccessoryOption<enAccKind>(
					Calculation.User.GetToken("Acc_OCA"), enAccKind.OilCoolerAir, Type == enAccKind.OilCoolerAir);
				types.Add(optionAir);
				AccessoryOption<enAccKind> optionWater = new AccessoryOption<enAccKind>(
					Calculation.User.GetToken("Acc_OCW"), enAccKind.OilCoolerWater, Type == enAccKind.OilCoolerWater);
				types.Add(optionWater);
				return types;
			}
		}

		#endregion
		#region IAccessory Members

		/// <summary>
		/// Returns "Oil Cooler [Air|Water]"
		/// </summary>
		public override string AccessoryType
		{
			get
			{
				// Any kind other than air is shown with the water label.
				if (Type != enAccKind.OilCoolerAir)
					return Calculation.User.GetToken("Acc_OCW");
				return Calculation.User.GetToken("Acc_OCA");
			}
		}

		/// <summary>
		/// Accords to the type returns either the string "Ambient temperature" or the string "Water inlet temperature".
		/// </summary>
		public string OptionText
		{
			get
			{
				if (Type != enAccKind.OilCoolerAir)
					return Calculation.User.GetToken("Acc_WaterTemp");
				return Calculation.User.GetToken("Acc_AmbTemp");
			}
		}

		/// <summary>
		/// Returns the appropriate unit sting (°C|°F).
		/// </summary>
		public string UnitText
		{
			get
			{
				// The unit choice comes from Options.UnitSystem, while the temperature defaults
				// follow Options.IpUnits.
				return Converter.Units(enUnits.Temperature, Calculation.Options.UnitSystem == enUnitSystem.IP);
			}
		}

		/// <summary>
		/// The one option we have in this dialog. Either ambient temperature or the water inlet temperature.
		/// </summary>
		public double Option
		{
			get
			{
				// Reads and writes the single temperature relevant to the current kind: ambient
				// for air, water inlet otherwise.
				if (Type != enAccKind.OilCoolerAir)
					return WaterInletTemperature;
				return EnvrionmentTemperature;
			}
			set
			{
				if (Type == enAccKind.OilCoolerAir)
					EnvrionmentTemperature = value;
				else
					WaterInletTemperature = value;
			}
		}

		public override void Calculate()
		{
			// Acc_Type is blanked for the whole calculation, and the finally block restores it
			// even when an exception escapes.
			string oldType = Calculation.Input.Acc_Type;
			Calculation.Input.Acc_Type = "";

			try
			{
				base.Calculate();
				int selectedOpPoint = 0;
				List<string> recomtypes = new List<string>();
				List<string> selectedtypes = new List<string>();

				int smallestOpPoint = 0;
				double minCapa = 0;
				bool hasSelectedTypes = false;
				List<int> selectedRes = new List<int>();
				int selectedresop = 0;

				try
				{
					if (Calculation.Output != null)
					{
						// Pass one: selop 0 selects the operating point with the highest summed
						// capacity; selectedOpPoint keeps that number for the recommendation at
						// the end.
						GetCalcResPoints(0, true, out selectedRes, out selectedOpPoint, out minCapa);

						// Zero capacity means no usable circle point was found, which is reported
						// as error -156 below; a disabled cooler reports -9001.
						if (minCapa > 0)
						{
							if (Enabled)
							{
								// calculate recomm types
								switch (Type)
								{
									case enAccKind.OilCoolerAir:
										CalculateAir_DLL(selectedRes, null, out recomtypes);
										break;
									case enAccKind.OilCoolerWater:
										CalculateWater_DLL(selectedRes, null);
										break;
								}

								// fill selectedtypes with recommended
								List<string> types = new List<string>();
								// In combination use a single result stands for all compressors,
								// so only one type slot is filled.
								int total = (CombiUse) ? 1 : Compressors.Count;
								for (int icompr = 0; icompr < total; icompr++)
									types.Add(Compressors[icompr].Result.Count > 0 ? Compressors[icompr].Result[0].Type : "");

								// Compute with operating point choice
								if (SelectedOpPoint != enAccOpPoints.Automatic)
								{
									// Pass two reruns the design at the user's operating point and
									// replaces the recommended types with the results from that
									// point.
									hasSelectedTypes = true;
									selectedresop = (int)SelectedOpPoint;
									GetCalcResPoints(selectedresop, true, out selectedRes, out smallestOpPoint, out minCapa);

									switch (Type)
									{
										case enAccKind.OilCoolerAir:
											CalculateAir_DLL(selectedRes, null, out recomtypes);
											break;
										case enAccKind.OilCoolerWater:
											CalculateWater_DLL(selectedRes, null);
											break;
									}

									// fill into new list
									for (int icompr = 0; icompr < total; icompr++)
										types[icompr] = Compressors[icompr].Result.Count > 0 ? Compressors[icompr].Result[0].Type : "";
								}

								// Compute with control technic choice, take selected type directly
								for (int icompr = 0; icompr < total; icompr++)
									if (Compressors[icompr].SelectedAccessory != 0)
									{
										hasSelectedTypes = true;
										// A non-zero selection index means the user picked a type,
										// which overrides the computed one; index 0 keeps the
										// computed type.
										types[icompr] = Compressors[icompr].AccessoryTypes[Compressors[icompr].SelectedAccessory].Key;
										if (Compressors[icompr].Result.Count > 0)
											Compressors[icompr].Result[0].SelectText = Compressors[icompr].AccessoryTypes[Compressors[icompr].SelectedAccessory].Value;
									}

								// check that all are filled (necessary for combination use)
								bool allSelected = true;
								// An empty slot means no type is known for that compressor, so the
								// forced run is skipped rather than sent with a missing type.
								foreach (string seltype in types)
									if (string.IsNullOrEmpty(seltype))
										allSelected = false;
								if (hasSelectedTypes && allSelected)
								{
									// Final pass: the chosen types are sent to the design routine.
									// selectedresop is still 0 in automatic mode, so the
									// max-capacity point is used again.
									GetCalcResPoints(selectedresop, true, out selectedRes, out smallestOpPoint, out minCapa);
									switch (Type)
									{
										case enAccKind.OilCoolerAir:
											CalculateAir_DLL(selectedRes, types, out selectedtypes);
											break;
										case enAccKind.OilCoolerWater:
											CalculateWater_DLL(selectedRes, types);
											break;
									}
								}


								for (int icompr = 0; icompr < total; icompr++)
								{
									// The recommended operating point always comes from pass one,
									// because later GetCalcResPoints calls write into
									// smallestOpPoint instead.
									Compressors[icompr].RecommOpPoint = selectedOpPoint;
									foreach (AccResultList entry in Compressors[icompr].Result)
										entry.RecommOpPoint = selectedOpPoint;
								}
							}
							else
								SetErrorAndHints(-9001, "");
						}
						else
							SetErrorAndHints(-156, "");
					}
				}
				catch (Exception ex)
				{
					// Unexpected failures become error -9990 carrying the exception message;
					// CombineResult still runs afterwards.
					SetErrorAndHints(-9990, ex.Message);
				}

				CombineResult();
			}
			finally
			{
				Calculation.Input.Acc_Type = oldType;
			}

		}

		/// <summary>
		/// Groups CalcResList rows by operating point, then by compressor, and keeps one row per
		/// compressor: the first capacity step, or with withcr the step with the largest
		/// CapacityAddc. Example with withcr: op 1 has compressor 1 at steps 10 (row 0) and 12 (row
		/// 1), and compressor 2 at 8 (row 2); op 2 has 15 (row 3) and 9 (row 4). This gives [1,2]
		/// summing to 20 and [3,4] summing to 24. With selop 0 the result is points [3,4], opno 2,
		/// maxcapa 24.
		/// </summary>
		public void GetCalcResPoints(int selop, bool withcr, out List<int> points, out int opno, out double maxcapa)
		{
			// true: read all capasteps for highest cooling capacity
			// false: read largest capastep for highest cooling capacity
			// Liste sampelt alle möglichkeiten auf, wählt dann die beste

			points = new List<int>();
			opno = 0;
			maxcapa = 0;
			double minQ = 0;
			int smallestOpPoint = -1;
			int lastOpPoint = 0;
			int lastComPr = 0;

			List<int> selectedRes = new List<int>();
			List<double> valueRes = new List<double>();

			List<List<int>> op_selected = new List<List<int>>();
			List<List<double>> op_values = new List<List<double>>();

			int calcpoint = -1;

			foreach (OpPointResult res in Calculation.Output.CalcResList)
			{
				calcpoint++;

				// Only rows with both a circle and a compressor number take part; the scan assumes
				// that rows of one compressor and one operating point are contiguous.
				if (res.CircleNo != 0 && res.ComprNo != 0) // make sure point is a circle calc point
				{
					// When the compressor or operating point changes, the best row of the group
					// just finished is stored along with its capacity.
					if (res.ComprNo != lastComPr || res.OppointNo != lastOpPoint)
					{
						if (smallestOpPoint > 0)
						{
							selectedRes.Add(smallestOpPoint);  //calcpoint bei größtem Kapazitätsschritt
							valueRes.Add(minQ);  //die erreichte Kühlleistung bei der der max Kapschritt
						}
					}

					// A new operating point closes the previous compressor list and starts fresh
					// lists.
					if (res.OppointNo != lastOpPoint)  //neuer Betriebspunkt
					{
						if (selectedRes.Count > 0)
						{
							op_selected.Add(selectedRes);  //anlegen eines neuen Compressorpunktesatzes
							op_values.Add(valueRes);
						}

						selectedRes = new List<int>();  //anlegen eines neuen Compressorpunktesatzes
						valueRes = new List<double>();
					}

					// Step 1 starts each group's candidate, so the rows must list step 1 first for
					// the comparison below to be meaningful.
					if (res.CapStepNo == 1)
					{
						minQ = res.CapacityAddc;
						smallestOpPoint = calcpoint;
					}

					// Only strictly larger capacities replace the candidate, so on a tie the
					// earlier row wins.
					if (withcr) // check all capasteps for largest addc
					{
						if (res.CapStepNo > 1 && res.CapacityAddc > minQ)  //höhere Kühlleistung gefunden
						{
							minQ = res.CapacityAddc;
							smallestOpPoint = calcpoint;
						}
					}

					lastOpPoint = res.OppointNo;
					lastComPr = res.ComprNo;
				}
			}

			// The last group has no following change to trigger its store, so it is flushed here.
			// With no qualifying rows this stores -1 and 0, and Calculate then sees zero capacity.
			selectedRes.Add(smallestOpPoint);
			valueRes.Add(minQ);
			op_selected.Add(selectedRes);
			op_values.Add(valueRes);

			// selop is one-based; out-of-range values fall through to the maximum search.
			if (selop > 0 && selop <= op_selected.Count)
			{
				points = op_selected[selop - 1];  // this is the selected operating point
				opno = selop;
				foreach (double res in op_values[selop - 1])
				{
					maxcapa += res;
				}
			}
			else
			{
				//find maximum cooling capacity
				int selopno = 0;
				double maxaddc = 0;
				// Sums each operating point's per-compressor capacities and keeps the first one
				// with the largest sum; if all sums are 0, point 1 is returned with maxcapa 0.
				for (int iops = 0; iops < op_selected.Count; iops++)
				{
					double sumaddc = 0;
					for (int icom = 0; icom < op_selected[iops].Count; icom++)
					{
						sumaddc += op_values[iops][icom];
					}
					if (sumaddc > maxaddc)
					{
						maxaddc = sumaddc;
						selopno = iops;
					}
				}

				points = op_selected[selopno];  // this is the selected operating point
				opno = selopno + 1;
				maxcapa = maxaddc;
			}

		}

		/// <summary>
		/// Sizes air oil coolers for the rows in points, one per compressor, and replaces each
		/// compressor's Result with a single entry. When seltypes is given, those types are
		/// evaluated instead of being chosen by the routine, and calctypes is returned empty.
		/// </summary>
		public void CalculateAir_DLL(List<int> points, List<string> seltypes, out List<string> calctypes)
		{
			calctypes = new List<string>();

			// If the point count does not match the compressor count, nothing is computed and the
			// Result lists are left unchanged.
			if (points.Count == Compressors.Count)
			{
				int ret = -997000;
				SACC_OCADesign OCAdll = new SACC_OCADesign(
					Calculation.Input,
					Calculation.Options,
					0d, 0d, 0d);
				int total = 0;
				total = Compressors.Count;
				try
				{
					// In combination use the routine is asked for one cooler for all compressors.
					OCAdll.Input.i_Com = (CombiUse) ? 1 : 0;
					for (int i = 0; i < points.Count; ++i)
					{
						OCAdll.Input.i_TTyp[i].i_Typ = Calculation.Output.CalcResList[points[i]].ComprType;
						OCAdll.Input.i_TTyp[i].i_NTyp = 1;  // total number of fans
						OCAdll.Input.i_TTyp[i].i_QOL = Calculation.Output.CalcResList[points[i]].CapacityAddc;
						OCAdll.Input.i_TTyp[i].i_OV = Calculation.Output.CalcResList[points[i]].OilVolFlow;
						OCAdll.Input.i_TTyp[i].i_TOL = Calculation.Input.TempMaxDischrg;
					}

					if (seltypes != null && seltypes.Count > 0)
					{
						// Forced types are evaluated individually, and total shrinks to the number
						// of given types, so only those compressors are read back.
						OCAdll.Input.i_Flags &= (~2);  // clear flag i_Com to false
						for (int i = 0; i < seltypes.Count; ++i)
						{
							OCAdll.Input.i_TCTyp[i] = seltypes[i];
							total = i + 1;
						}
					}

					// A zero return with every inspected compressor failing is turned into the
					// first compressor's error, so the overall result is only treated as
					// successful if at least one compressor succeeded.
					ret = ((TordalioFunction)OCAdll).Invoke(false);
					if (ret == 0)
					{
						bool atleastoneerror = true;
						for (int icompr = 0; icompr < total; ++icompr)
						{
							if (OCAdll.Output.o_TData[icompr].o_Err == 0)
								atleastoneerror = false;
						}
						if (atleastoneerror)
							ret = OCAdll.Output.o_TData[0].o_Err;  // return error occured on first compr
					}
				}
				catch (Exception)
				{
					ret = -996994;
				}

				// On success, each compressor is filled from its output slot; otherwise every
				// compressor after the first gets Error -1, while the first has already received
				// the details.
				if (SetErrorAndHints(ret, OCAdll.ErrorText, OCAdll.Hint1, OCAdll.Hint2, Compressors[0]))
				{
					for (int icompr = 0; icompr < total; ++icompr)
					{
						SACC_OCADesign_Output_Data outdata = OCAdll.Output.o_TData[icompr];
						if (outdata.o_Err != 0)
							SetErrorAndHints(outdata.o_Err, "", 0, 0, Compressors[icompr]);
						else
						{
							AccResultList result = new AccResultList();
							bool needRecomm = true;

							// An existing result, for example from an earlier pass in Calculate,
							// keeps its recommendation fields and is marked non-recommended;
							// without one, the new result becomes the recommendation.
							if (Compressors[icompr].Result.Count > 0)
							{
								result.RecommText = Compressors[icompr].Result[0].RecommText;
								result.RecommOpPoint = Compressors[icompr].Result[0].RecommOpPoint;
								result.RecommComprNo = Compressors[icompr].Result[0].RecommComprNo;
								result.RecommCRStepNo = Compressors[icompr].Result[0].RecommCRStepNo;
								result.ComprTitle = Compressors[icompr].Result[0].ComprTitle;
								result.IsRecomm = false;

								Compressors[icompr].Result.Clear();
								needRecomm = false;
							}

							result.AccCount = outdata.o_NTyp;
							result.Type = outdata.o_Typ;
							// Non-positive outputs are shown as "--"; positive ones are formatted
							// with one decimal and a unit string for the current unit system.
							result.OCCapa = (outdata.o_QOL > 0) ? outdata.o_QOL.ToString("0.0") + " " + Converter.Units(enUnits.Capacity, Calculation.Options.IpUnits) : "--";
							result.OCUsage = (outdata.o_QOD > 0) ? outdata.o_QOD.ToString("0.0") + " " + Converter.Units(enUnits.Change, Calculation.Options.IpUnits) : "--";
							result.OilVolume = (outdata.o_OV > 0) ? outdata.o_OV.ToString("0.0") + " " + Converter.Units(enUnits.OilVol, Calculation.Options.IpUnits) : "--";
							result.OilVolUsage = (outdata.o_OVD > 0) ? outdata.o_OVD.ToString("0.0") + " " + Converter.Units(enUnits.Change, Calculation.Options.IpUnits) : "--";
							result.Error = outdata.o_Err;
							Compressors[icompr].Error = result.Error;

							result.OppointNo = Calculation.Output.CalcResList[points[0]].OppointNo;
							result.ComprNo = Compressors[icompr].ComprNo;   // not used in air cooling DLL
							result.CRStepNo = Calculation.Output.CalcResList[points[0]].CRStepNo;

							if (needRecomm)
							{
								result.IsRecomm = true;
								Compressors[icompr].RecommText = result.Type;
								result.RecommText = result.Type;
								result.RecommOpPoint = result.OppointNo;
								result.RecommComprNo = result.ComprNo;
								result.RecommCRStepNo = result.CRStepNo;

								// A single combined cooler is labelled as covering all compressors
								// instead of one compressor type.
								if (CombiUse && OCAdll.Output.o_Total == 1)
									result.ComprTitle = "(" + Calculation.User.GetToken("PAR_all") + ")";
								else
									result.ComprTitle = Compressors[icompr].CompressorType;
							}

							Compressors[icompr].Result.Add(result);
						}
					}
				}
				else
				{
					//Fehlerflag= true
					for (int i = 1; i < Compressors.Count; ++i)
						Compressors[i].Error = -1;
				}
			}
		}

		/// <summary>
		/// Works like CalculateAir_DLL with the water design routine and additional output fields
		/// (passes, outlet temperature, water volume, pressure drop), but returns no type list.
		/// </summary>
		public void CalculateWater_DLL(List<int> points, List<string> seltypes)
		{
			if (points.Count == Compressors.Count)
			{
				int ret = -997000;
				SACC_OCWDesign OCWdll = new SACC_OCWDesign(
					Calculation.Input,
					Calculation.Options,
					0d, 0d, 0d);
				int total = 0;
				total = Compressors.Count;

				try
				{
					OCWdll.Input.i_Com = (CombiUse) ? 1 : 0;
					for (int i = 0; i < points.Count; ++i)
					{
						OCWdll.Input.i_TTyp[i].i_Typ = Calculation.Output.CalcResList[points[i]].ComprType;
						OCWdll.Input.i_TTyp[i].i_NTyp = 1;  // total number of fans
						OCWdll.Input.i_TTyp[i].i_QOL = Calculation.Output.CalcResList[points[i]].CapacityAddc;
						OCWdll.Input.i_TTyp[i].i_OV = Calculation.Output.CalcResList[points[i]].OilVolFlow;
						OCWdll.Input.i_TTyp[i].i_TOL = Calculation.Input.TempMaxDischrg;
					}

					if (seltypes != null && seltypes.Count > 0)
					{
						OCWdll.Input.i_Flags &= (~2);  // clear flag i_Com to false
						for (int i = 0; i < seltypes.Count; ++i)
						{
							OCWdll.Input.i_TCTyp[i] = seltypes[i];
							total = i + 1;
						}
					}

					ret = ((TordalioFunction)OCWdll).Invoke(false);
					if (ret == 0)
					{
						bool atleastoneerror = true;
						for (int icompr = 0; icompr < total; ++icompr)
						{
							if (OCWdll.Output.o_TData[icompr].o_Err == 0)
								atleastoneerror = false;
						}
						if (atleastoneerror)
							ret = OCWdll.Output.o_TData[0].o_Err;  // return error occured on first compr
					}
				}
				catch (Exception)
				{
					ret = -996993;
				}

				if (SetErrorAndHints(ret, OCWdll.ErrorText, OCWdll.Hint1, OCWdll.Hint2, Compressors[0]))
				{
					for (int icompr = 0; icompr < total; ++icompr)
					{
						SACC_OCWDesign_Output_Data outdata = OCWdll.Output.o_TData[icompr];
						if (outdata.o_Err != 0)
							SetErrorAndHints(outdata.o_Err, "", 0, 0, Compressors[icompr]);
						else
						{
							// A zero unit count means no water cooler fits that compressor type,
							// so the compressor keeps its previous result.
							if (outdata.o_NTyp == 0) continue;  // nicht berechenbar für den ausgewählten Verdichtertyp

							AccResultList result = new AccResultList();
							bool needRecomm = true;

							if (Compressors[icompr].Result.Count > 0)
							{
								result.RecommText = Compressors[icompr].Result[0].RecommText;
								result.RecommOpPoint = Compressors[icompr].Result[0].RecommOpPoint;
								result.RecommComprNo = Compressors[icompr].Result[0].RecommComprNo;
								result.RecommCRStepNo = Compressors[icompr].Result[0].RecommCRStepNo;
								result.ComprTitle = Compressors[icompr].Result[0].ComprTitle;
								result.IsRecomm = false;

								Compressors[icompr].Result.Clear();
								needRecomm = false;
							}

							result.AccCount = outdata.o_NTyp;
							result.Type = outdata.o_Typ;
							result.OCPass = outdata.o_Pass.ToString("0");
							result.OCCapa = (outdata.o_QOL > 0) ? outdata.o_QOL.ToString("0.0") + " " + Converter.Units(enUnits.Capacity, Calculation.Options.IpUnits) : "--";
							result.OCUsage = (outdata.o_QOD > 0) ? outdata.o_QOD.ToString("0.0") + " " + Converter.Units(enUnits.Change, Calculation.Options.IpUnits) : "--";
							result.OCTWO = outdata.o_TWO.ToString("0.00") + " " + Converter.Units(enUnits.Temperature, Calculation.Options.IpUnits);
							result.OCVI = outdata.o_VI.ToString("0.00") + " " + Converter.Units(enUnits.WaterVol, Calculation.Options.IpUnits);
							result.OCDP = outdata.o_DP.ToString("0.00") + " " + Converter.Units(enUnits.Pressure, Calculation.Options.IpUnits);
							result.OilVolume = (outdata.o_OV > 0) ? outdata.o_OV.ToString("0.0") + " " + Converter.Units(enUnits.OilVol, Calculation.Options.IpUnits) : "--";
							result.OilVolUsage = (outdata.o_OVD > 0) ? outdata.o_OVD.ToString("0.0") + " " + Converter.Units(enUnits.Change, Calculation.Options.IpUnits) : "--";
							result.Error = outdata.o_Err;
							Compressors[icompr].Error = result.Error;

							result.OppointNo = Calculation.Output.CalcResList[points[0]].OppointNo;
							result.CRStepNo = Calculation.Output.CalcResList[points[0]].CRStepNo;
							// Unlike the air variant, the compressor number is the one-based
							// position in the list.
							result.ComprNo = icompr + 1;

							if (needRecomm)
							{
								result.IsRecomm = true;
								Compressors[icompr].RecommText = result.Type;
								result.RecommText = result.Type;
								result.RecommOpPoint = result.OppointNo;
								result.RecommComprNo = result.ComprNo;
								result.RecommCRStepNo = result.CRStepNo;

								if (CombiUse && OCWdll.Output.o_Total == 1)
									result.ComprTitle = "(" + Calculation.User.GetToken("PAR_all") + ")";
								else
									result.ComprTitle = Compressors[icompr].CompressorType;
							}

							Compressors[icompr].Result.Add(result);
						}
					}
				}
				else
				{
					// Fehler  //Fehlerflag(DLL)= true
					for (int i = 1; i < Compressors.Count; ++i)
						Compressors[i].Error = -1;
				}
			}
		}

		/// <summary>
		/// Starts from the base list and appends one entry per matching product, using its name as
		/// both key and display text.
		/// </summary>
		public override List<KeyValuePair<string, string>> GetAccessoryTypeList(string compr)
		{
			List<KeyValuePair<string, string>> typelist = base.GetAccessoryTypeList(compr);
			string query = "";
			if (Type == enAccKind.OilCoolerAir)
				query =
					" SELECT *" +
					" FROM product" +
					" WHERE  modul LIKE 'ACC'" +
					"   AND    series LIKE 'OCA'" +
					"   AND      software LIKE '1'" +
					" ORDER BY comprid ";
			// Water coolers for R717 come from the OCW-A series; all other refrigerants use OCW.
			if (Type == enAccKind.OilCoolerWater)
				if (Calculation.Input.Refrigerant == enRef.R717)
					query =
						" SELECT *" +
						" FROM product" +
						" WHERE  modul LIKE 'ACC'" +
						"   AND    series LIKE 'OCW-A'" +
						"   AND      software LIKE '1'" +
						" ORDER BY comprid ";
				else
					query =
						" SELECT *" +
						" FROM product" +
						" WHERE  modul LIKE 'ACC'" +
						"   AND    series LIKE 'OCW'" +
						"   AND      software LIKE '1'" +
						" ORDER BY comprid ";

			SqlDataBase db = new SqlDataBase();
			SqlDBResult result = db.SqlQuery(enSqlDB.Gallaria, query);
			// A failed query leaves only the base entries.
			if (result.Success)
			{
				foreach (Dictionary<string, SqlDBResult.value> res in result.Data)
				{
					string type = res["name0"].s;
					typelist.Add(new KeyValuePair<string, string>(type, type));
				}
			}
			return typelist;
		}

		#endregion
	}
}
