/*
 * Turns the current calculation input into report-ready label/value pairs, formats numbers with
 * units and the chosen decimal character, and saves and loads whole projects as binary files.
 * GetPresetList resets the two parallel output lists and then calls GetPresetList_Fill once per
 * entry key, and each call appends its rows to both lists. Number text comes from ResDbl, which
 * relies on Dbl2Str and Units. For the web, DoProjectSave_WEB first inserts a database row and
 * uses the new id as the file name for DoProjectSaveToFile. DoProjectLoad_WEB rebuilds the file
 * name from an id, reads it with DoProjectLoadFromFile and creates the matching module.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Tordalio
{
	/// <summary>
	/// Basisklasse für Berechnungsmodule 
	/// </summary>
	public partial class CalculationBase
	{
		/// <summary>
		/// Liefert Liste der eingestellten Werte als Vorbereitung einer Ausgabe im Report
		/// </summary>
		public virtual void GetPresetList_Fill (string entry)
		{
			// Shared buffer that the operating-point cases rebuild from empty before they use it,
			// so text from an earlier case never leaks into the next one.
			string txt = "";

			// Each case appends to Output.PresetLegend and Output.PresetValues together, so both
			// lists keep the same length and index i pairs a label with its value. Both lists must
			// already exist, which GetPresetList ensures. A key without a case here appends
			// nothing.
			switch (entry)
			{
				// Three branches in order: a preselected capacity wins over PAR mode, and
				// otherwise the compressor type text is shown under a module-specific label.
				case "LEIST":
					// Leistung / -reglung
					if (Input.Flags_PreselCapa)
					{
						// Heat pump mode uses the heating-capacity label. Otherwise module WV gets
						// its own label and all other modules share the generic one.
						if (Input.Method == enMethod.heatpump) Output.PresetLegend.Add(DataBase.Token("GLOB_Heatcap", Options.Lang));
						else Output.PresetLegend.Add(DataBase.Token(((Input.ModulID == enModulID.WV) ? "FWV_QC" : "GLOB_KLeis"), Options.Lang));
						Output.PresetValues.Add(ResDbl(Input.Capacity, enUnits.Power, true));
					}
					else if (Input.ModePAR)
					{
						Output.PresetLegend.Add(DataBase.Token("HKLH_Bauart", Options.Lang));
						// The value token is built from the numeric module id, so module id 5
						// looks up "PAR_mod5".
						Output.PresetValues.Add(DataBase.Token("PAR_mod" + (int)Input.ModulID, Options.Lang));
					}
					else
					{
						// Generic label by default. LH and LSH switch to their own label, and WV
						// overrides it last.
						string llt = "GLOB_Typ";
						if (Input.ModulID == enModulID.LH || Input.ModulID == enModulID.LSH) llt = "FLH_Typ";
						if (Input.ModulID == enModulID.WV) llt = "FWV_Typ";

						Output.PresetLegend.Add(DataBase.Token(llt, Options.Lang));
						Output.PresetValues.Add(Input.ComprTypeTxt);
					}
					break;
				case "METH":
					// Berechnungsart
					Output.PresetLegend.Add(DataBase.Token("GLOB_Mode", Options.Lang));
					Output.PresetValues.Add(Converter.Method(Input.Method, Options.Lang));
					break;
				case "SERIE":
					// verwendete Reihe
					Output.PresetLegend.Add(DataBase.Token("GLOB_Serie", Options.Lang));
					Output.PresetValues.Add(Converter.SeriesStr(Input.Series, Options.Lang));
					break;
				case "REF":
					// Kältemittel
					Output.PresetLegend.Add(DataBase.Token("GLOB_Ref", Options.Lang));
					Output.PresetValues.Add(Converter.Ref(Input.Refrigerant));
					break;
				case "BEZTEMP":
					// Bezugstemperatur
					Output.PresetLegend.Add(DataBase.Token("GLOB_BezTemp", Options.Lang));
					Output.PresetValues.Add(Converter.BaseTemp(Input.BaseTemp, Options.Lang));
					break;
				case "LAST_OP":
					// Lastpunkte
					Output.PresetLegend.Add(DataBase.Token("PAR_perfsteps", Options.Lang));
					// Joins one load per operating point with " / ". The loop runs to
					// NumbOfOpPoints but skips indices beyond SelPerOpPoints.Count. With
					// NumbOfOpPoints 3 and two selected points, the result is "a / b".
					txt = "";
					for (int i = 0; i < Input.NumbOfOpPoints; i++)
					{
						if (Input.SelPerOpPoints.Count > i)
						{
							// A separator goes in only once text exists, so there is no leading "
							// / ". If no point is added, an empty string is still stored, which
							// keeps the lists paired.
							txt += (txt != "") ? " / " : "";
							txt += ResDbl(Input.SelPerOpPoints[i].Load, enUnits.Load, false);
						}
					}
					Output.PresetValues.Add(txt);
					break;
				case "TEMP0":
					// Verdampfungstemperatur
					Output.PresetLegend.Add(DataBase.Token("GLOB_TTo", Options.Lang));
					// In PAR, EER and TORNEVAN modes there are several operating points, so the
					// per-point values are joined. Other modes show the single input value.
					if (Input.ModePAR || Input.ModeEER || Input.ModeTORNEVAN)
					{
						txt = "";
						for (int i = 0; i < Input.NumbOfOpPoints; i++)
						{
							if (Input.SelPerOpPoints.Count > i)
							{
								txt += (txt != "") ? " / " : "";
								txt += ResDbl(Input.SelPerOpPoints[i].Temp0, enUnits.Temp, false);
							}
						}
						Output.PresetValues.Add(txt);
					}
					else
					{
						// stripesunderzero is false, so 0 °C or negative evaporation temperatures
						// print as numbers. Only values below -200 turn into " -- " inside ResDbl.
						Output.PresetValues.Add(ResDbl(Input.Temp0, enUnits.Temp, false));
					}
					break;
				case "TEMPC":
					// Kondensationstemperatur
					Output.PresetLegend.Add(DataBase.Token("GLOB_TTc", Options.Lang));
					if (Input.ModePAR || Input.ModeEER || Input.ModeTORNEVAN)
					{
						txt = "";
						for (int i = 0; i < Input.NumbOfOpPoints; i++)
						{
							if (Input.SelPerOpPoints.Count > i)
							{
								txt += (txt != "") ? " / " : "";
								txt += ResDbl(Input.SelPerOpPoints[i].TempCA, enUnits.Temp, false);
							}
						}
						Output.PresetValues.Add(txt);
					}
					else
					{
						Output.PresetValues.Add(ResDbl(Input.TempCond, enUnits.Temp, false));
					}
					break;
				case "HPRESS":
					// Hochdruck
					Output.PresetLegend.Add(DataBase.Token("GLOB_Highpressure", Options.Lang));
					// A manually set condensing pressure is printed. With stripesunderzero true,
					// values of zero or less appear as " -- ". Otherwise the literal "Auto" is
					// shown.
					if (Input.CondPressManu) Output.PresetValues.Add(ResDbl(Input.CondPress, enUnits.Pressure, true));
					else Output.PresetValues.Add("Auto");
					break;
				case "TEMPAMB":
				// Both keys share this code. Only the legend token differs, and the value comes
				// from the same per-point or ambient-temperature source.
				case "TEMPAQU":
					// Umgebungstemperatur
					if (entry == "TEMPAMB") Output.PresetLegend.Add(DataBase.Token("FLH_Tamb", Options.Lang));
					else Output.PresetLegend.Add(DataBase.Token("Acc_WaterTemp", Options.Lang));
					if (Input.ModePAR || Input.ModeEER || Input.ModeTORNEVAN)
					{
						txt = "";
						for (int i = 0; i < Input.NumbOfOpPoints; i++)
						{
							if (Input.SelPerOpPoints.Count > i)
							{
								txt += (txt != "") ? " / " : "";
								txt += ResDbl(Input.SelPerOpPoints[i].TempCA, enUnits.Temp, false);
							}
						}
						Output.PresetValues.Add(txt);
					}
					else
					{
						Output.PresetValues.Add(ResDbl(Input.TempAmbient, enUnits.Temp, false));
					}
					break;
				case "WGHT_OP":
					// Gewichtung
					Output.PresetLegend.Add(DataBase.Token("PAR_Weight", Options.Lang));
					txt = "";
					for (int i = 0; i < Input.NumbOfOpPoints; i++)
					{
						if (Input.SelPerOpPoints.Count > i)
						{
							txt += (txt != "") ? " / " : "";
							txt += ResDbl(Input.SelPerOpPoints[i].Wght, enUnits.None, false);
						}
					}
					Output.PresetValues.Add(txt);
					break;
				case "TEMPL":
					// Flüssigkeitstemperatur vor El. Ventil
					Output.PresetLegend.Add(Converter.LiqTempMode(Input.LiqTempMode, Options.Lang));
					// Offset mode means a relative temperature, so the value uses ReTemp units
					// instead of Temp units.
					if (Input.LiqTempMode == enLiqTempMode.Offset)
					{
						Output.PresetValues.Add(ResDbl(Input.TempLiquid, enUnits.ReTemp, false));
					}
					else
					{
						Output.PresetValues.Add(ResDbl(Input.TempLiquid, enUnits.Temp, false));
					}

					// Unterkühlungsmethode bzw. Unterkühlung
					if (Input.OpMode == enOpMode.HSCS_ECO || Input.SubcMethod == enSubcMethod.TLiquid || Input.Flags_Subcooler)
					{
						Output.PresetLegend.Add(Converter.LiqTempSubcMode(Input.LiqTempSubcMode, Options.Lang));
						switch (Input.LiqTempSubcMode)
						{
							case enLiqTempSubcMode.Offset:
								Output.PresetValues.Add(ResDbl(Input.TempLiquidSubc, enUnits.ReTemp, false));
								break;
							case enLiqTempSubcMode.HSCS_Auto:
								Output.PresetValues.Add("Auto");
								break;
							case enLiqTempSubcMode.DiffCond:
								Output.PresetValues.Add(ResDbl(Input.TempLiquidSubc, enUnits.ReTemp, false));
								break;
							// Any subcooling mode not listed above is printed as an absolute
							// temperature.
							default:
								Output.PresetValues.Add(ResDbl(Input.TempLiquidSubc, enUnits.Temp, false));
								break;
						}
					}
					break;
				case "TEMPS":
					// Sauggastemperatur
					Output.PresetLegend.Add(Converter.SucTempMode(Input.SucTempMode, Options.Lang));
					// Suction superheat is a temperature difference and uses ReTemp. All other
					// suction modes print an absolute temperature.
					if (Input.SucTempMode == enSucTempMode.SuctionSuperheat)
					{
						Output.PresetValues.Add(ResDbl(Input.TempSuction, enUnits.ReTemp, false));
					}
					else
					{
						Output.PresetValues.Add(ResDbl(Input.TempSuction, enUnits.Temp, false));
					}
					break;
				case "OPMODE":
					// Betriebsart
					Output.PresetLegend.Add(DataBase.Token("GLOB_Betr", Options.Lang));
					Output.PresetValues.Add(Converter.OpModeStr(Input.OpMode, Options.Lang));
					break;
				case "OPMODESUBC":
					// Verflüssiger / Untrerkühler
					Output.PresetLegend.Add(DataBase.Token("GLOB_Betr", Options.Lang));
					// Shows the raw enum name, without translation.
					Output.PresetValues.Add(Input.SubcMethod.ToString());
					break;
				case "CALCMETH":
					// Berechnungsmethode
					Output.PresetLegend.Add(DataBase.Token("PAR_CalcType", Options.Lang));
					Output.PresetValues.Add(DataBase.Token("SEL_CalcMethod_" + Input.CalcMethod, Options.Lang));
					break;
				case "USAGETYPE":
					// Verwendungszweck
					Output.PresetLegend.Add(DataBase.Token("GLOB_UsageType", Options.Lang));
					Output.PresetValues.Add(DataBase.Token("SEL_UsageType_" + Input.UsageType, Options.Lang));
					break;
				case "DTCOND":
					// TLrel Cond
					Output.PresetLegend.Add(DataBase.Token("SEL_TempDiffCondMode_" + Input.TempDiffCondMode, Options.Lang));
					Output.PresetValues.Add(ResDbl(Input.TempDiffCond, enUnits.ReTemp, false));
					break;
				case "DTSUBC":
					// TLrel Subc
					Output.PresetLegend.Add(DataBase.Token("GLOB_TLrelSc", Options.Lang));
					Output.PresetValues.Add(ResDbl(Input.TempDiffSubc, enUnits.ReTemp, false));
					break;
				case "PWRSUPL":
					// Netz
					Output.PresetLegend.Add(DataBase.Token("GLOB_Netz", Options.Lang));
					Output.PresetValues.Add(Converter.PowerSupplyStr(Input.MotorID, Input.MotorVoltage, Input.PowerFrequence));
					break;
				case "CR":
					// Leistungsregelung
					Output.PresetLegend.Add(DataBase.Token((Input.ModulID == enModulID.OS) ? "GLOB_LeistReglOS" : "GLOB_LeistRegl", Options.Lang));
					// CapReg values 1000 and 1001 select the "without" and "with" tokens. Any
					// other value is printed as its absolute value with a percent sign, so -50
					// becomes "50%".
					if (Input.CapReg == 1000) Output.PresetValues.Add(DataBase.Token("SEL_CapReg_without", Options.Lang));
					else if (Input.CapReg == 1001) Output.PresetValues.Add(DataBase.Token("SEL_CapReg_with", Options.Lang));
					else Output.PresetValues.Add(Math.Abs(Input.CapReg) + "%");
					break;
				case "FU":
					// Frequenzumrichterbetrieb
					Output.PresetLegend.Add(DataBase.Token("FLH_ComprFreq", Options.Lang));
					// For series HG_N and HP_N the frequency value is labelled with Load units.
					// All other series use Freq units.
					if (Input.Series == enSeries.HG_N || Input.Series == enSeries.HP_N)
						Output.PresetValues.Add(ResDbl(Input.FCMotorFrequence, enUnits.Load, true));
					else
						Output.PresetValues.Add(ResDbl(Input.FCMotorFrequence, enUnits.Freq, true));
					break;
				case "TEMPN":
					//  Nutzüberhitzung
					Output.PresetLegend.Add(DataBase.Token("GLOB_TTn", Options.Lang));
					// With the useful-superheat flag off, the value is the literal "100%" and no
					// temperature is shown.
					if (Input.Flags_UsefulSuperheat) Output.PresetValues.Add(ResDbl(Input.TempUsefSuperh, enUnits.ReTemp, true));
					else Output.PresetValues.Add("100%");
					break;
				// Appends two rows: the cooling method token, then the maximum discharge
				// temperature.
				case "ADDCOOL":
					// Zusatzkühlung
					Output.PresetLegend.Add(DataBase.Token("GLOB_CoolingMethod", Options.Lang));
					Output.PresetValues.Add(DataBase.Token("SEL_CoolingMethod_" + Input.CoolingMethod, Options.Lang));
					// Druckgaszieltemperatur
					Output.PresetLegend.Add(DataBase.Token("GLOBAL_THM", Options.Lang));
					Output.PresetValues.Add(ResDbl(Input.TempMaxDischrg, enUnits.Temp, true));
					break;
				case "DRIVE":
					// Drehzahl, Kraftübertragung
					if (Input.DriveIndiv)
					{
						Output.PresetLegend.Add(DataBase.Token("FOHF_VDreh", Options.Lang));
						Output.PresetValues.Add(Input.ComprRPM + " /min");
					}
					else
					{
						Output.PresetLegend.Add(DataBase.Token("FOHK_MDreh", Options.Lang));
						Output.PresetValues.Add(Input.MotorRPM + " /min");

						Output.PresetLegend.Add(DataBase.Token("GROUP_Drive", Options.Lang));
						if (Input.DriveType == enDriveType.Belt)
						{
							txt = " (auto)";
							// A belt diameter above zero is shown rounded to whole millimetres, so
							// 112.4 becomes " (112 mm)". Zero or less stays " (auto)".
							if (Input.DriveDiameter > 0) txt = " (" + Input.DriveDiameter.ToString("0") + " mm)";
							Output.PresetValues.Add(DataBase.Token("FOHK_Riemen", Options.Lang) + txt);
						}
						else Output.PresetValues.Add(DataBase.Token("FOHK_Kupplg", Options.Lang) + " (1:1)");
					}
					break;
				case "SPEED":
					// Drehzahl
					Output.PresetLegend.Add(DataBase.Token("FOS_TNet", Options.Lang));
					Output.PresetValues.Add(Input.ComprRPM + " /min");
					break;
				case "SUBCLR":
					// Unterkühler
					Output.PresetLegend.Add(DataBase.Token("GLOB_Betr", Options.Lang));
					if (Input.Flags_Subcooler) Output.PresetValues.Add(DataBase.Token("F2HK_CUk", Options.Lang));
					else Output.PresetValues.Add(DataBase.Token("F2HK_withoutSubcooler", Options.Lang));
					break;
				case "PASSCNT":
					// fView-WV: Wasserkanäle
					Output.PresetLegend.Add(DataBase.Token("FWV_Pass", Options.Lang));
					Output.PresetValues.Add(Input.PassCount + "");
					break;
				case "COOLMED":
					// fView-WV: Kühlmedium
					Output.PresetLegend.Add(DataBase.Token("FWV_Medium", Options.Lang));
					// Converter supplies the medium name. For the listed water-type media the
					// concentration is added, so 30 gives " (30%)".
					txt = Converter.CoolMedStr(Input.CoolingMedium, Options.Lang);
					if (Input.CoolingMedium == enCoolMedium.Wasser ||
						Input.CoolingMedium == enCoolMedium.InhibitedWaterB ||
						Input.CoolingMedium == enCoolMedium.Wasser ||
						Input.CoolingMedium == enCoolMedium.WaterB ||
						Input.CoolingMedium == enCoolMedium.OldInhibitedWater)
					{
						txt += " (" + Input.WaterConc + "%)";
					}
					Output.PresetValues.Add(txt);
					break;
				case "CONDTEMPCAP":
					// fView-WV: Kondensationstemperatur / Nennkapazität
					Output.PresetLegend.Add(DataBase.Token("SEL_CondTempCapMode_" + Input.CondTempCapMode, Options.Lang));
					// The same TempCond value is labelled as a temperature or as a power,
					// depending on CondTempCapMode.
					Output.PresetValues.Add(ResDbl(Input.TempCond, (Input.CondTempCapMode == enCondTempCapMode.CondTemp) ? enUnits.Temp : enUnits.Power, true));
					break;
				case "WATERIN":
					// fView-WV: Wassertemperatur Eintritt
					Output.PresetLegend.Add(DataBase.Token("FWV_TWE", Options.Lang));
					Output.PresetValues.Add(ResDbl(Input.WaterInTemp, enUnits.Temp, true));
					break;
				case "WATEROUT":
				// Both keys print the single WaterOutTempVol value. Its unit follows
				// WaterOutTempVolMode, so it is either a temperature or a Cap quantity.
				case "VOLFLOW":
					// fView-WV: Wassertemperatur Austritt bzw. Wasservolumenstrom
					Output.PresetLegend.Add(DataBase.Token("SEL_WaterOutTempVolMode_" + Input.WaterOutTempVolMode, Options.Lang));
					Output.PresetValues.Add(ResDbl(Input.WaterOutTempVol, (Input.WaterOutTempVolMode == enWaterOutTempVolMode.WaterOutTemp) ? enUnits.Temp : enUnits.Cap, true));
					break;
				case "FOULING":
					// fView-WV: Fouling
					Output.PresetLegend.Add(DataBase.Token("FWV_Ri", Options.Lang));
					// Fixed six decimals formatted directly, without going through Dbl2Str, so the
					// DecimalCharMode conversion does not apply here.
					Output.PresetValues.Add(Input.Fouling.ToString("0.000000") + " " + Units(enUnits.Resistance));
					break;
				case "ACC":
					// Appends nothing unless ModeACC is set. DoProjectLoadFromFile clears that
					// flag on every loaded project.
					if (Input.ModeACC)
					{
						// The header row pairs its label with a single-space value, which keeps
						// the two lists the same length.
						Output.PresetLegend.Add(DataBase.Token("Acc_Acc", Options.Lang) + ": ");
						Output.PresetValues.Add(" ");

						// Anzahl von Verdichter in der Technik
						Output.PresetLegend.Add(DataBase.Token("Acc_Count", Options.Lang) + " " + DataBase.Token("PAR_outCompr", Options.Lang));
						Output.PresetValues.Add(Input.Acc_CompCount.ToString("0"));

						// - - Typ
						Output.PresetLegend.Add(DataBase.Token("Acc_SelType", Options.Lang));
						// An empty accessory type is shown as "Auto".
						Output.PresetValues.Add(Input.Acc_Type != "" ? Input.Acc_Type : "Auto");


						// Schutzklasse der E-Box (für SOE)
						if (Input.Acc_Kind == enAccKind.SI_SOE)
						{
							Output.PresetLegend.Add(DataBase.Token("td_enclclass", Options.Lang));
							Output.PresetValues.Add(Converter.IPProtClass(Input.Acc_IP));
						}

						// Umgebungstemperatur (für SOE dry)
						if (Input.Acc_Kind == enAccKind.SI_SOE_dry)
						{
							Output.PresetLegend.Add(DataBase.Token("Acc_AmbTemp", Options.Lang));
							Output.PresetValues.Add(ResDbl(Input.Acc_TAmb, enUnits.Temp, true));
						}

						// Wasser-Eintrittstemperatur (für Wasserisolierventil)
						if (Input.Acc_Kind == enAccKind.Ventile_Wasser)
						{
							Output.PresetLegend.Add(DataBase.Token("Acc_WaterTemp", Options.Lang));
							Output.PresetValues.Add(ResDbl(Input.Acc_TWater, enUnits.Temp, true));
						}

						// Schutzart der E-Box (für SOE NH3)
						if (Input.Acc_Kind == enAccKind.SiNeu_SOE)
						{
							Output.PresetLegend.Add(DataBase.Token("td_enclclass", Options.Lang));
							Output.PresetValues.Add(Converter.IPProtClass(Input.ExtFIProtectionClass));
						}

						// A blank row separates the accessory block from the rows that follow.
						Output.PresetLegend.Add(" ");
						Output.PresetValues.Add(" ");
					}
					break;
				case "CAPREG":
					// Leistungsregelung
					Output.PresetLegend.Add(DataBase.Token("GLOB_LeistReglOS", Options.Lang));
					// Whole-number capacity control with the Load unit symbol. This differs from
					// the "CR" case, which has special values and adds a percent sign.
					Output.PresetValues.Add(Input.CapReg.ToString("0") + " " + Units(enUnits.Load));
					break;
			}
		}

		/// <summary>
		/// Liefert Liste der eingestellten Werte als Vorbereitung einer Ausgabe im Report
		/// </summary>
		public virtual void GetPresetList()
		{
			// New lists on every call drop the rows of earlier calls. Each Fill call below depends
			// on these lists existing.
			Output.PresetLegend = new List<string>();
			Output.PresetValues = new List<string>();
			GetPresetList_Fill("LEIST");
			GetPresetList_Fill("REF");
			GetPresetList_Fill("BEZTEMP");
			GetPresetList_Fill("TEMP0");
			GetPresetList_Fill("TEMPC");
			GetPresetList_Fill("TEMPL");
			GetPresetList_Fill("TEMPS");
			GetPresetList_Fill("OPMODE");
			// These two keys have no case in the base switch, so they add nothing unless an
			// override of GetPresetList_Fill handles them.
			GetPresetList_Fill("NETFRQ");
			GetPresetList_Fill("NETVOLT");
			GetPresetList_Fill("TEMPN");
		}

		/// <summary>
		/// Liefert die Motordaten in <paramref name="myres"/>, gelesen aus den Typschild-Definitionsdateien.
		/// </summary>
		public virtual void GetMotorData(OpPointResult myres)
		{
			// The helper reads motor data for myres.ComprType from the nameplate definition files.
			// It gets this instance's Input and Options.
			BNP_Sup nps = new BNP_Sup(this.Input, Options);
			int ret = 0;
			nps.MachineType = myres.ComprType;
			try
			{
				nps.DefinitionFile = GlobalOptions.PathToNameplateFiles;
				ret = nps.Invoke(false);
			}
			catch (Exception)
			{
				// A thrown exception becomes a nonzero code, so it is handled like any other
				// failed lookup.
				ret = -999987;
			}
			// The motor fields of myres are written only on a zero return. On any other result
			// they keep their earlier values.
			if (ret == 0)
			{
				myres.MotorCode = nps.MotorCode;
				myres.VoltageRange = nps.VoltageRange;
				myres.MotorID = nps.OutMotorId;
				myres.MotorDesign = nps.OutMotorDesign;
				myres.MotorVoltage = nps.OutVoltage;
			}
		}

		/// <summary>
		/// Liefert Frequenzumrichter Liste
		/// </summary>
		public virtual GetGenericListResult<enOptWithOrWithout> GetUsesFrequencyConverterList()
		{
			// Base version returns a new default result object. Modules that offer this list
			// override the method.
			return new GetGenericListResult<enOptWithOrWithout>();
		}

		/// <summary>
		/// Liefert Liste der Verdichterzahlen
		/// </summary>
		public virtual GetGenericListResult<int> GetCompressorCountSelectionList(int i = 0)
		{
			// Base version ignores i and returns a new default result object.
			return new GetGenericListResult<int>();
		}

		/// <summary>
		/// Formatiert eine double-Zahl
		/// </summary>
		public virtual string ResDbl(double dbl, enUnits unt = enUnits.undefined, bool stripesunderzero = true)
		{
			string entry = "";
			// If stripesunderzero is set, zero and negative values show " -- ". Independently,
			// temperatures below -200 always show " -- ". Example: ResDbl(0, Power) gives " -- ",
			// and ResDbl(-5, Temp, false) gives "-5.00" plus a space and the unit.
			if (stripesunderzero && (dbl <= 0))
			{
				entry = " -- ";
			}
			else if (unt == enUnits.Temp && dbl < -200)
			{
				entry = " -- ";
			}
			else
			{
				// The number and unit are joined by one space, even when the unit string is empty.
				entry = Dbl2Str(dbl) + " " + Units(unt);
			}
			return entry;
		}

		/// <summary>
		/// Gibt eine Kurzbezeichnung der Reihe zurück
		/// </summary>
		/// <param name="serie"></param>
		/// <returns>String</returns>
		public string Series(enSeries serie)
		{
			return Converter.SeriesStr(serie, Options.Lang);
		}

		/// <summary>
		/// Gibt den String einer Einheit zurück
		/// </summary>
		/// <param name="unt"></param>
		/// <returns>String</returns>
		public string Units(enUnits unt)
		{
			// The unit text depends on the user's IP-units flag, so the same enUnits value can
			// print different symbols.
			return Converter.Units(unt, Input.Flags_IPUnits);
		}

		/// <summary>
		/// Konvertiert ein double in einen String
		/// </summary>
		/// <param name="dbl"> Double </param>
		/// <param name="comma"> Anzahl der Stellen hinter dem Komma. Default=-1 (Für Report oder PDF) bzw. 0 (Für Anzeige) </param>
		/// <param name="deciconv"> Dezimalpunkt/Komma </param>
		/// <returns> String </returns>
		public virtual string Dbl2Str(double dbl, int comma = -1, bool deciconv = true)
		{
			string entry = "";
			// Default precision depends on the size of the value. Later ifs overwrite earlier
			// ones: 5 gives "5.00", 25.44 gives "25.4" and 250.6 gives "251". Negative numbers
			// always get two decimals, so -300 gives "-300.00".
			if (comma == -1)
			{
				if (dbl <  0)     entry = dbl.ToString("0.00");
				if (dbl == 0)     entry = "0";
				if (dbl >  0)     entry = dbl.ToString("0.00");
				if (dbl > 20)     entry = dbl.ToString("0.0");
				if (dbl > 200)    entry = dbl.ToString("0.");
			}
			else if (comma >= 0)
			{
				// Builds a custom format with comma zeros. comma 2 gives "0.00", and comma 0 gives
				// "0.", which prints a whole number.
				string tmpstr = "0.";
				for (int i = 0; i < comma; i++) tmpstr += "0";
				entry = dbl.ToString(tmpstr);
			}
			else
			{
				// Reached only when comma is below -1. The plain ToString has no fixed precision.
				entry = dbl.ToString();
			}
			// Korrektur Dezimalzeichen
			if (deciconv)
			{
				// ToString uses the current culture's separator, so both replacements normalize
				// it. "K" turns points into commas and "P" turns commas into points. Any other
				// mode leaves the text unchanged.
				if (Options.DecimalCharMode == "K")
				{ 
					// Komma im String
					entry = entry.Replace('.', ',');
				}
				if (Options.DecimalCharMode == "P") 
				{
					// Punkt im String
					entry = entry.Replace(',','.');
				}
			}
			return entry;
		}

		/// <summary>
		/// Formatiert eine Betriebsart als String
		/// </summary>
		/// <param name="opm"></param>
		/// <returns></returns>
		public virtual string OpModeStr(enOpMode opm)
		{
			return Converter.OpModeStr(opm, Options.Lang);
		}

		/// <summary>
		/// Betriebsart aus int-Wert der DLL umsetzen
		/// Default ist TK (nur für HHK-Module implementiert)
		/// </summary>
		public virtual enOpMode OpModeFromDLL(int i, string type) { return enOpMode.TK; }

		/// <summary>
		/// Gibt den String eines Kältemittels zurück
		/// </summary>
		public string Ref(enRef refr, bool forShow = false)
		{
			return Converter.Ref(refr, forShow);
		}
		/// <summary>
		/// Generiert einen PDF-Bericht
		/// Die Daten für den PDF-Report müssen im Ctor des Moduls gefüllt werden
		/// </summary>
		public virtual GetDocResult GetDoc(string typ) { return new GetDocResult(); }

		/// <summary>
		/// Speichern dieses Projektes unter <paramref name="title"/>
		/// nur für WEB, sonst Error
		/// Speichert derzeit in einer separaten Datenbank-Tabelle
		/// </summary>
		/// <param name="title"> </param>
		/// <returns> Error- oder Erfolgsmeldung </returns>
		public string DoProjectSave_WEB(string title)
		{
			string retstr = "";
			int newid = 0;

			// Without a MyTordalio account id, nothing is written and a fixed error text is
			// returned.
			if (!String.IsNullOrEmpty(User.MyTordalioAzID))
			{
				List<KeyValuePair<string, string>> valueList;

				// Allows a save only while the user has fewer than 100 projects, which runs one
				// project query before the insert.
				if (GetListOfMyProjects_WEB().Data.Count < 100)
				{
					// The title is cleaned before it is stored in the row.
					title = Converter.CleanString(title);
					string s = "";

					valueList = new List<KeyValuePair<string, string>>();
					KeyValuePair<string, string> pr1 = new KeyValuePair<string, string>("MyTordalioID", "'0'");
					// The values go into SQL text as quoted literals, so each single quote is
					// doubled. ChangeDate is left unquoted so that getdate() is evaluated as a
					// function.
					KeyValuePair<string, string> pr2 = new KeyValuePair<string, string>("MyTordalioAzID", "'" + User.MyTordalioAzID.Replace("'", "''") + "'");
					KeyValuePair<string, string> pr3 = new KeyValuePair<string, string>("Title", "'" + (title ?? "").Replace("'", "''") + "'");
					KeyValuePair<string, string> pr4 = new KeyValuePair<string, string>("IsDeleted", "'0'");
					KeyValuePair<string, string> pr5 = new KeyValuePair<string, string>("ChangeDate", "getdate()");

					valueList.Add(pr1);
					valueList.Add(pr2);
					valueList.Add(pr3);
					valueList.Add(pr4);
					valueList.Add(pr5);

					// The new row's id, when positive, becomes the project's file name. Zero or
					// less is treated as a failed insert.
					newid = new SqlDataBase().InsertQuery_WEB("UserProjects", valueList, true);

					if (newid > 0)
					{
						s = GlobalOptions.ProjFileDirectory;
						// The id is zero-padded to nine digits, so id 42 becomes
						// "000000042.tordalio" in the project directory. DoProjectLoad_WEB
						// rebuilds the name the same way.
						s += newid.ToString("000000000") + ".tordalio";
						// Success yields the empty string that DoProjectSaveToFile returns.
						// Otherwise its error text is passed on.
						retstr = DoProjectSaveToFile(s);
					}
					else
					{
						retstr = "Insert into projects database failed";
					}
				}
				else
				{
					retstr = DataBase.Token("WEB_MaxCountOfProj", Options.Lang);
				}
			}
			else
			{
				retstr = "Not logged in to MyTORDALIO ";
			}

			return retstr;
		}

		/// <summary>
		/// Speichert das gesamte Projekt mit Options und Input in den Pfad <paramref name="fpath"/>
		/// </summary>
		/// <param name="fpath">Pfad zu der .tordalio Datei</param>
		/// <returns>Fehlermeldung oder leerer string</returns>
		public string DoProjectSaveToFile(string fpath)
		{
			string retstr = "";

			try
			{
				// FileMode.Create replaces any existing file at fpath.
				using (FileStream stream = new FileStream(fpath, FileMode.Create))
				{
					// Übergibt den Input-Teil zum Schreiben
					TordalioProjectFile bpf = new TordalioProjectFile(this);
					BinaryFormatter formatter1 = new BinaryFormatter();
					formatter1.Serialize(stream, bpf);
					stream.Close();
				}
			}
			catch (Exception)
			{
				// The error text comes from the user's token table when a user exists. Otherwise a
				// fixed English text is used.
				if (User != null)
					retstr = User.GetToken("WIN_ErrSaveFile");
				else
					retstr = "Save error";
			}

			return retstr;
		}

		/// <summary>
		/// Lädt ein gespeichertes Projekt und löscht ggf. bestehende Inputdaten
		/// </summary>
		/// <param name="projid"> FileID </param>
		/// <returns> Error- oder Erfolgsmeldung </returns>
		public string DoProjectLoad_WEB(int projid, out CalculationBase calc)
		{
			string retstr = "";
			// Uses the same nine-digit zero-padded naming as DoProjectSave_WEB, so project id 7
			// reads "000000007.tordalio".
			string filename = GlobalOptions.ProjFileDirectory + projid.ToString("000000000") + ".tordalio";
			calc = null;
			// Returns null on any read error, which leads to the load-error token below.
			TordalioProjectFile bp = DoProjectLoadFromFile(filename);

			if (bp != null)
			{
				// Das Projekt-File ist geladen, jetzt in Calc einspielen
				switch (bp.Module)
				{
					case enModulID.HHK: calc = new CalculationHHK(User); break;
					case enModulID.OHK: calc = new CalculationOHK(User); break;
					case enModulID.OHF: calc = new CalculationOHF(User); break;
					case enModulID.HS: calc = new CalculationHS(User); break;
					case enModulID.OS: calc = new CalculationOS(User); break;
					case enModulID.CS: calc = new CalculationCS(User); break;
					case enModulID.ESC: calc = new CalculationESC(User); break;
					case enModulID.LH: calc = new CalculationLH(User); break;
					case enModulID.LSH: calc = new CalculationLSH(User); break;
					case enModulID.WV: calc = new CalculationWV(User); break;
					case enModulID.TORNEVAN: calc = new CalculationTORNEVAN(User); break;
				}
				// Null Options also give "Internal error", even after a calculation object has
				// been created. On success, the loaded input goes to the new calculation and the
				// loaded options replace the user's options.
				if (calc != null && bp.Options != null)
				{
					calc.SetInputDataObject(bp.Input);
					User.Options = bp.Options;
				}
				else
				{
					retstr = "Internal error";
				}
			}
			else
			{
				retstr = User.GetToken("WIN_ErrLoadFile");
			}

			return retstr;
		}

		/// <summary>
		/// Liest eine Projektdatei
		/// </summary>
		/// <param name="fpath"> Pfad zu der .tordalio Datei </param>
		/// <returns> Ein TordalioProjectFile-Objekt (inkl. OptionsDaten) oder null im Fehlerfall </returns>
		public static TordalioProjectFile DoProjectLoadFromFile(string fpath)
		{
			TordalioProjectFile bpf = null;
			try
			{
				// Opened read-only with FileShare.Read, so other readers can open the same file at
				// the same time.
				using (FileStream stream = new FileStream(fpath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					BinaryFormatter formatter2 = new BinaryFormatter();
					// The "as" cast gives null when the file holds a different type.
					bpf = formatter2.Deserialize(stream) as TordalioProjectFile;
					// Every loaded project has its ModeACC flag cleared.
					if (bpf != null) bpf.Input.ModeACC = false;
					stream.Close();
				}
			}
			catch (Exception)
			{ }

			return bpf;
		}
	}
}
