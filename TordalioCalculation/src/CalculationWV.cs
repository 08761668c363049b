/*
 * Sets up and runs one calculation module for water-cooled condensing units: default inputs, event
 * reactions, the design run, result and preset tables, option lists, edit boxes and schema labels.
 * CalculateSingle drives the run. It passes Input and Options to the LWV_Design routine and turns
 * each row of its output into an OpPointResult through CalculateSingle_myres, which adds
 * volume-flow and capacity limits. The list and edit methods share Input and Output with the
 * calculation. Edit methods write their resolved values back into Input, and the schema methods
 * read results from Output.CalcResList once a calculation has run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GalreVel;

namespace Tordalio
{
  public class CalculationWV : CalculationBase
  {
    /// <summary>
    /// Calls the base first and then overrides its defaults with the values for this module.
    /// Capacity preselection starts switched on, so preset list and result handling begin in that
    /// mode.
    /// </summary>
    protected override void InitInputData()
    {
      base.InitInputData();

      Input.ModulID = enModulID.WV;
      Input.Refrigerant = enRef.R134a;
      Input.Series = enSeries.Standard;

      Input.Flags_PreselCapa = true;

      Input.Capacity = 60;
      Input.Temp0 = 0;
      Input.TempCond = 50;
      Input.LiqTempMode = enLiqTempMode.PREDEF;
      Input.TempLiquid = 0;

      Input.SucTempMode = enSucTempMode.PREDEF;
      Input.TempSuction = 10;

      Input.FCType = enFCType.NONE;
    }

    /// <summary>
    /// Adds this module's handlers on top of the base subscriptions. Each handler runs whenever the
    /// matching Input property raises its change event.
    /// </summary>
    protected override void RegisterInputEvents()
    {
      base.RegisterInputEvents();

      Input.Flags_PreselCapaChanged += new EventHandler(Input_Flags_PreselCapaChanged);

      Input.RefrigerantChanged += new EventHandler(Input_RefrigerantChanged);
      Input.Flags_UsefulSuperheatChanged += new EventHandler(Input_Flags_UsefulSuperheatChanged);
      Input.CoolingMediumChanged += new EventHandler(Input_CoolingMediumChanged);
    }

    /// <summary>
    /// Re-resolves the concentration edit with reset set, so switching to a medium that takes a
    /// concentration puts it back to its default value.
    /// </summary>
    private void Input_CoolingMediumChanged(object sender, EventArgs e)
    {
      // CoolingMedium-Prozente
      GetWaterConcEdit(true);
    }

    private void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
    {
    }

    private void Input_RefrigerantChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Maps the preselection flag onto WaterOutTempVolMode: on means water-out temperature, off
    /// means volume flow. The two dependent edits are then re-resolved with reset, so their stored
    /// Input values match the new mode.
    /// </summary>
    private void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
    {
      // intern Modus umschalten 
      if (Input.Flags_PreselCapa)
        Input.WaterOutTempVolMode = enWaterOutTempVolMode.WaterOutTemp;
      else
        Input.WaterOutTempVolMode = enWaterOutTempVolMode.VolumeFlow;

      GetWaterOutTempVolEdit(true);
      GetTempLiquidEdit(true);
    }

    protected override void CreateAccessories()
    {
      base.CreateAccessories();
    }

    /// <summary>
    /// Sets the module id again after base construction, so Input carries WV however the base
    /// initialised it.
    /// </summary>
    public CalculationWV(UserData user = null) : base(user)
    {
      Input.ModulID = enModulID.WV;
    }

    public override enModulID InheritedModule
    { 
      get { return enModulID.WV; }
    }

    #region CalculateSingle Hilfsprogramme
    /// <summary>
    /// Builds one result row from one design output row and then runs two follow-up checks on it.
    /// The checks receive the partly filled result, so the copied fields must be set before either
    /// is invoked. A failing check only writes Output.FatalErrorNr and FatalErrorTxt; the row is
    /// still returned, with that check's limit fields left unset.
    /// </summary>
    public virtual OpPointResult CalculateSingle_myres(BelraNex.LWV_Design_OutputData data, CalculationInput input, GlobalOptions options, int hint)
    {
      OpPointResult result = new OpPointResult();
      int runErr = 0;
      string runErrTxt = "";

      result.CRStep = Input.CapReg.ToString() + "%";
      result.CRStepNo = 1;
      result.ComprType = data.o_Typ.Trim(); // Verdichter/Kondensatoreinheit
      result.ComprTypeMC = result.ComprType;
      result.ComprTypeInt = result.ComprType;
      result.PassCnt = data.o_Pass; // Anzahl Durchläufe
      result.CapacityCond = data.o_QC; // KC-Leistung im opt. Auslegungspunkt
      result.TempCond = data.o_TC; // Kondensationstemperatur
      result.TempWaterOut = data.o_TWA; // Wasserauslasstemperatur
      result.VolFlow = data.o_VI; // Volumenstrom
      result.FlowSpeed = data.o_WI; // Wassergeschwindigkeit

      result.PressDrop = data.o_DP; // Druckverlust

      // Volumenstromprüfung
      LWV_VolflowCheck lwvVColflowCheck = new LWV_VolflowCheck(input, options, result);

      try
      {
        runErr = lwvVColflowCheck.Invoke();
        if (runErr < 0)
        {
          // A negative code is turned into a lookup key from its absolute value. For example, -12
          // gives token "Err_12" followed by " [12]". The text is appended rather than assigned,
          // so a later capacity-check error adds to it.
          runErrTxt += DataBase.Token("Err_" + (runErr * -1).ToString(), options.Lang);
          runErrTxt += " [" + ((runErr * -1).ToString()) + "]";
        }
      }
      catch (System.Exception e)
      {
        runErr = -999955;
        runErrTxt += "Internal Error" + " [" + e.Message + "]";
      }

      if (runErr < 0)
      {
        Output.FatalErrorNr = runErr;
        Output.FatalErrorTxt = runErrTxt;
      }
      else
      {
        result.FlowSpeedMax = lwvVColflowCheck.Output.o_Vmax;
        result.VolFlowMin = lwvVColflowCheck.Output.o_Volmin;
        result.VolFlowMax = lwvVColflowCheck.Output.o_Volmax;
      }

      // Leistungsgrenzenberechnung
      LWV_CapacityCheck lwvCapacityCheck = new LWV_CapacityCheck(input, options, result);

      try
      {
        runErr = lwvCapacityCheck.Invoke();
        if (runErr < 0)
        {
          runErrTxt += DataBase.Token("Err_" + (runErr * -1).ToString(), options.Lang);
          runErrTxt += " [" + ((runErr * -1).ToString()) + "]";
        }
      }
      catch (System.Exception e)
      {
        runErr = -999954;
        runErrTxt += "Internal Error" + " [" + e.Message + "]";
      }

      if (runErr < 0)
      {
        Output.FatalErrorNr = runErr;
        Output.FatalErrorTxt = runErrTxt;
      }
      else
      {
        result.CapacityMax = lwvCapacityCheck.Output.o_QWmax;
      }



      // The hint from the design run is stored as Hint1, and GetHintTxt is called after it is set.
      result.Hint1 = hint;
      result.Hint2 = 0;
      result.GetHintTxt(Options.Lang);

      // These numbers are fixed at 1 for every row, so multiple rows from one design run are not
      // told apart by these fields.
      result.OppointNo = 1; // 1 .. n 
      result.CircleNo = 1; // Kreis 1 ... n
      result.ComprNo = 1; // Verdichter 1..n
      result.CapStepNo = 1; // Stufe 1 .. n

      return result;
    }

    #endregion

    /// <summary>
    /// Order matters here. Output is cleared first, user-group flags are derived from Options
    /// before the design run reads Input, and the preset list and history entry are written before
    /// the error branch, so both exist even when the design fails.
    /// </summary>
    public override void CalculateSingle()
    {
      Output.Clear();
      Input.Flags_BIM = Options.UserGroup == enUserGroup.BIM;
      Input.Flags_OEM = Options.UserGroup == enUserGroup.OEM;
      Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

      // Wasserkühler-Auslegung
      LWV_Design lwvDesign = new LWV_Design(Input, Options);

      int runErr = 0;
      string runErrTxt = "";
      try
      {
        runErr = lwvDesign.Invoke();
        if (runErr < 0)
        {
          // Unlike the helper checks, the design error text is assigned, not appended, and the
          // design's own ErrorText is inserted before the bracketed code when it is non-empty.
          runErrTxt = DataBase.Token("Err_" + (runErr * -1).ToString(), Options.Lang);
          if (lwvDesign.ErrorText != "")
            runErrTxt += ": " + lwvDesign.ErrorText;
          runErrTxt += " [" + ((runErr * -1).ToString()) + "]";
        }
      }
      catch (System.Exception e)
      {
        // Any exception from the design run is reported under a fixed code in place of a design
        // error code.
        runErr = -999956;
        runErrTxt = "Internal Error" + " [" + e.Message + "]";
      }

      GetPresetList(); // einfach mal immer füllen (wichtig bei Fehlern)

      // Eingaben einmalig protokollieren (1 mal pro Aufruf CalculateSingle).

      WriteUserHistory(enLoggingEvents.Calculate);

      if (runErr < 0)
      {
        Output.FatalErrorNr = runErr;
        Output.FatalErrorTxt = runErrTxt;

        // Without capacity preselection, a failed run still gets a result matrix with two rows of
        // one cell each. The first row can link to the next compressor type and the second to the
        // previous one, so the user can step through ComprList.
        if (!Input.Flags_PreselCapa)
        {
          Output.ResMatrix.Mx.Clear();

          // Typenauswahl vorwärts / rückwärts für Fehlerausgabe
          List<ResultMatrixCell> mxRow = new List<ResultMatrixCell>();
          ResultMatrixCell cell = new ResultMatrixCell();
          cell.Text1 = "";
          cell.Style = "";
          if (Input.ComprList.Count > 0)
          {
            // If the current type is not in the list, FindIndex returns -1. Then -1 < Count-1
            // holds and the forward link points at ComprList[0]. For a list of 3 with the current
            // type at index 2, no forward link is made.
            int typeIndex = Input.ComprList.FindIndex(delegate (string typ)
            {
              return typ == (Input.ComprType);
            });
            if (typeIndex < (Input.ComprList.Count - 1))
            {
              cell = new ResultMatrixCell(); // Pfeil nach vorne
              cell.Special = "TYPVORG_GR";
              cell.Link = Input.ComprList[typeIndex + 1];
            }
          }
          mxRow.Add(cell);
          Output.ResMatrix.Mx.Add(mxRow);

          mxRow = new List<ResultMatrixCell>();
          cell = new ResultMatrixCell();
          cell.Text1 = "";
          cell.Style = "";
          if (Input.ComprList.Count > 0)
          {
            int typeIndex = Input.ComprList.FindIndex(delegate (string typ)
            {
              return typ == (Input.ComprType);
            });
            // Index 0 and the not-found case (-1) both fail this test, so the backward cell keeps
            // its empty text and style.
            if (typeIndex > 0)
            {
              cell = new ResultMatrixCell(); // Pfeil nach hinten
              cell.Special = "TYPVORG_KL";
              cell.Link = Input.ComprList[typeIndex - 1];
            }
          }
          mxRow.Add(cell);
          Output.ResMatrix.Mx.Add(mxRow);
        }
      }
      else
      {
        // Alle Ergebnisse in OpPointResult-Objekten zusammentragen.
        int oppointNo = 0;
        // Each design output row becomes one entry in CalcResList, in the design's order, and all
        // of them share the design's single Hint value.
        foreach (BelraNex.LWV_Design_OutputData data in lwvDesign.Output.o_Data)
        {
          oppointNo++;

          OpPointResult result = CalculateSingle_myres(data, Input, Options, lwvDesign.Hint);
          Output.CalcResList.Add(result);
        }

        // Ergebnisliste
        GetResultMatrix();
      }
    }

    #region Liste Vorgabewerte

    /// <summary>
    /// Both preset lists are replaced with new lists and refilled in a fixed order of keys. Pass
    /// count and the water-out or volume-flow entry appear only without capacity preselection. Only
    /// one of the latter two appears, chosen by WaterOutTempVolMode.
    /// </summary>
    public override void GetPresetList()
    {

      Output.PresetLegend = new List<string>();
      Output.PresetValues = new List<string>();
      
      GetPresetList_Fill("LEIST");
      if (!Input.Flags_PreselCapa)
        GetPresetList_Fill("PASSCNT");
      GetPresetList_Fill("SERIE");
      GetPresetList_Fill("REF");
      GetPresetList_Fill("COOLMED");
      GetPresetList_Fill("CONDTEMPCAP");
      GetPresetList_Fill("WATERIN");
      if (!Input.Flags_PreselCapa)
      {
        if (Input.WaterOutTempVolMode == enWaterOutTempVolMode.WaterOutTemp)
          GetPresetList_Fill("WATEROUT");
        if (Input.WaterOutTempVolMode == enWaterOutTempVolMode.VolumeFlow)
          GetPresetList_Fill("VOLFLOW");
      }
      GetPresetList_Fill("TEMPL");
      GetPresetList_Fill("FOULING");
    }

    /// <summary>
    /// The matrix is cleared and rebuilt as a header plus one row per key. ModeACC adds a
    /// pass-count row and switches the capacity and pressure-drop rows to their alternative keys.
    /// Every other row is always present.
    /// </summary>
    public override void GetResultMatrix()
    {
      Output.ResMatrix.Mx.Clear();
      GetResultMatrix_Head();
      if (Input.ModeACC)
        GetResultMatrix_Row("Acc_NPass");
      if (Input.ModeACC)
        GetResultMatrix_Row("FWV_QC");
      else
        GetResultMatrix_Row("GLOB_QC2");
      GetResultMatrix_Row("FWV_Qwmax");
      GetResultMatrix_Row("GLOB_TTc");
      GetResultMatrix_Row("FWV_TWA");
      GetResultMatrix_Row("FWV_Vol");
      GetResultMatrix_Row("FWV_Volmin");
      GetResultMatrix_Row("FWV_Volmax");
      GetResultMatrix_Row("FWV_WI");
      if (Input.ModeACC)
        GetResultMatrix_Row("Acc_DP");
      else
        GetResultMatrix_Row("FWV_DP");
    }
    #endregion

    #region Ausgabeprogramme für List Boxen/ComboBoxen

    /// <summary>
    /// Offers only the capacity method. If the fill leaves NewItemIndex negative, the index of that
    /// single entry is used and the auto-change warning is raised.
    /// </summary>
    public override GetMethodListResult GetMethodList()
    {
      GetMethodListResult result = new GetMethodListResult();

      int newIndex = -1;
      int defaultIndex = -1;

      result.ErrorCode = 0;
      result.ErrorText = "";
      result.WarningAutoChange = false;

      // Each _Fill call takes newIndex by reference, and defaultIndex copies it right after the
      // entry meant as default, so that entry's position becomes the fallback selection.
      GetMethodList_Fill(result, enMethod.CAPACITY, ref newIndex);
      defaultIndex = newIndex;

      if (result.NewItemIndex < 0)
      {
        result.NewItemIndex = defaultIndex;
        result.WarningAutoChange = true;
      }

      return result;
    }

    /// <summary>
    /// Series WV_P or WV_P_Seawater combined with user group BIM or OEM limits the list to R290.
    /// Every other combination lists the other refrigerants with R134a as default. Passing reset
    /// forces the default selection and the warning even when the current refrigerant is listed.
    /// </summary>
    public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
    {
      GetRefrigerantsListResult result = new GetRefrigerantsListResult();

      int newIndex = -1;
      int defaultIndex = -1;

      result.ErrorCode = 0;
      result.ErrorText = "";
      result.WarningAutoChange = false;

      if ((Input.Series == enSeries.WV_P || Input.Series == enSeries.WV_P_Seawater) && (Options.UserGroup == enUserGroup.BIM || Options.UserGroup == enUserGroup.OEM))
      {
        GetRefrigerantsList_Fill(result, enRef.R290, ref newIndex);
        defaultIndex = newIndex;
      }
      else
      {
        GetRefrigerantsList_Fill(result, enRef.R134a, ref newIndex);
        defaultIndex = newIndex;
        GetRefrigerantsList_Fill(result, enRef.R1234yf, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R1234ze, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R227ea, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R407A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R410A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R417A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R448A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R449A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R450A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R507A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R512A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R513A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R404A, ref newIndex);
        GetRefrigerantsList_Fill(result, enRef.R466A, ref newIndex);
      }

      if (reset || result.NewItemIndex < 0)
      {
        result.NewItemIndex = defaultIndex;
        result.WarningAutoChange = true;
      }

      return result;
    }

    /// <summary>
    /// Standard and WV_Seawater are always offered, with Standard as the default. The two P series
    /// are added only for the BIM and OEM user groups.
    /// </summary>
    public override GetSeriesListResult GetSeriesList()
    {
      GetSeriesListResult result = new GetSeriesListResult();

      int newIndex = -1;
      int defaultIndex = -1;

      result.ErrorCode = 0;
      result.ErrorText = "";
      result.WarningAutoChange = false;

      GetSeriesList_Fill(result, enSeries.Standard, ref newIndex);
      defaultIndex = newIndex;
      GetSeriesList_Fill(result, enSeries.WV_Seawater, ref newIndex);
      if (Options.UserGroup == enUserGroup.BIM || Options.UserGroup == enUserGroup.OEM)
      {
        GetSeriesList_Fill(result, enSeries.WV_P, ref newIndex);
        GetSeriesList_Fill(result, enSeries.WV_P_Seawater, ref newIndex);
      }

      if (result.NewItemIndex < 0)
      {
        result.NewItemIndex = defaultIndex;
        result.WarningAutoChange = true;
      }

      return result;
    }

    /// <summary>
    /// The fully hermetic kind is always listed and is the default. The non-hermetic kind is added
    /// only when the series is OPEN.
    /// </summary>
    public override GetComprKindListResult GetComprKindList()
    {
      GetComprKindListResult result = new GetComprKindListResult();

      int newIndex = -1;
      int defaultIndex = -1;

      result.ErrorCode = 0;
      result.ErrorText = "";
      result.WarningAutoChange = false;

      GetComprKindList_Fill(result, enComprKind.FULLHERMETIC, ref newIndex);
      defaultIndex = newIndex;

      if (Input.Series == enSeries.OPEN)
        GetComprKindList_Fill(result, enComprKind.NONHERMETIC, ref newIndex);

      if (result.NewItemIndex < 0)
      {
        result.NewItemIndex = defaultIndex;
        result.WarningAutoChange = true;
      }

      return result;
    }

    /// <summary>
    /// Returns true only for the OPEN series when the country group is not NA, whatever type is
    /// passed.
    /// </summary>
    protected override bool GetComprList_OilMarker(string type = "")
    {
      if (Input.Series == enSeries.OPEN && Options.CountryGroup != enCountryGroup.NA)
        return true;
      return false;
    }

    /// <summary>
    /// Builds the product query from the module id, a refrigerant column that must hold 'X', an
    /// optional series filter, the edition clause and software '1', ordered by comprid. A series
    /// with no case below, such as OPEN, adds no series filter, so all series for the module and
    /// refrigerant match.
    /// </summary>
    protected override string GetComprList_Sql()
    {
      string sqlEditionNotEdition = GetSql_EditionNotEdition();

      string sqlSeries = "";
      switch (Input.Series)
      {
        case enSeries.Standard:
          sqlSeries = " and series like 'STD' ";
          break;

        case enSeries.WV_Seawater:
          sqlSeries = " and series like 'SEAW' ";
          break;

        case enSeries.WV_P:
          sqlSeries = " and series like 'STDP' ";
          break;

        case enSeries.WV_P_Seawater:
          sqlSeries = " and series like 'SEAWP' ";
          break;
      }

      string sql = @" select * from product " +
                    " where modul like '" + Input.ModulID.ToString() + "' " +
                    " and " + Ref(Input.Refrigerant, false) + " like 'X' " +
                    sqlSeries +
                    sqlEditionNotEdition.ToString() +
                    " and software like '1' " +
                    " order by comprid ";
      return sql;
    }

    /// <summary>
    /// Exactly two type strings count as default compressors; any other string, including an empty
    /// one, returns false.
    /// </summary>
    protected override bool GetComprList_IsDefCompr(string type)
    {
      if (type == "K573H" || type == "K573HB")
        return true;
      return false;
    }

    /// <summary>
    /// Returns Standard for every input string.
    /// </summary>
    protected override enSeries GetComprData_Series(string sr)
    {
      return enSeries.Standard;
    }

    public override bool GetPowerFreqList_60HzUL()
    {
      return false;
    }

    #endregion

    #region Ausgabeprogramme für Edit Boxen

    /// <summary>
    /// The concentration box is enabled only for the propylene glycol, ethylene glycol and CaCl2
    /// media listed. For any other medium it is disabled and blank, and Input.WaterConc is left
    /// untouched.
    /// </summary>
    public override EditResult GetWaterConcEdit(bool reset = true)
    {
      EditResult result = new EditResult();
      result.Min = 0; // WaterConc 0 bis 100%
      result.Max = 100;

      if (Input.CoolingMedium == enCoolMedium.Propylenglykol
        || Input.CoolingMedium == enCoolMedium.PROPYLENGLYCOL_EXH
        || Input.CoolingMedium == enCoolMedium.Ethylenglykol
        || Input.CoolingMedium == enCoolMedium.ETHYLENGLYKOL_EXH
        || Input.CoolingMedium == enCoolMedium.CaCl2)
      {
        result.Enabled = true;
        // reset is passed by reference, so the range check can switch the method onto the default
        // path. Either way, the resolved value is written back to Input.WaterConc.
        GetEdit_CheckMinMax(result, ref reset, Input.WaterConc);
        if (reset)
          GetEdit_Fill(result, 20, 20);
        else
          result.Value = Input.WaterConc;

        result.Text = Dbl2Str(result.Value);
        result.Unit = Units(enUnits.Percent);

        Input.WaterConc = result.Value;
      }
      else
      {
        result.Enabled = false;
        result.Text = "";
        result.Unit = "";
      }
      return result;
    }

    public override double GetCapacityEdit_CapaSI()
    {
      return 100;
    }

    public override double GetCapacityEdit_CapaIP()
    {
      return 350;
    }

    /// <summary>
    /// Uses the range -200 to 200. A reset goes through GetEdit_Fill, otherwise the stored Temp0 is
    /// kept. The resolved value is written back so that Input and the box stay in step.
    /// </summary>
    public override EditResult GetTemp0Edit(bool reset = true)
    {
      EditResult result = new EditResult();
      result.Min = -200;
      result.Max = 200;
      GetEdit_CheckMinMax(result, ref reset, Input.Temp0);
      if (reset)
        GetEdit_Fill(result, 0, 45);
      else
        result.Value = Input.Temp0;

      result.Text = Dbl2Str(result.Value);
      result.Unit = Units(enUnits.Celsius);

      // reinhängen
      Input.Temp0 = result.Value;

      return result;
    }

    /// <summary>
    /// Same pattern as the Temp0 edit, applied to the condensing temperature.
    /// </summary>
    public override EditResult GetTempCondEdit(bool reset = true)
    {
      EditResult result = new EditResult();
      result.Min = -200;
      result.Max = 200;
      GetEdit_CheckMinMax(result, ref reset, Input.TempCond);
      if (reset)
        GetEdit_Fill(result, 40, 115);
      else
        result.Value = Input.TempCond;

      result.Text = Dbl2Str(result.Value);
      result.Unit = Units(enUnits.Celsius);

      // reinhängen
      Input.TempCond = result.Value;

      return result;
    }

    public override double GetTempLiquidEdit_relSI()
    {
      return 1;
    }

    public override double GetTempLiquidEdit_relIP()
    {
      return 2;
    }

    #endregion

    #region Ausgabeprogramme für ListBoxen

    public override GetLiqTempListModeResult GetLiqTempModeList(bool reset = false)
    {
      GetLiqTempListModeResult result = new GetLiqTempListModeResult();

      int newIndex = -1;
      int defaultIndex = -1;

      result.ErrorCode = 0;
      result.ErrorText = "";
      result.WarningAutoChange = false;

      GetLiqTempModeList_Fill(result, enLiqTempMode.PREDEF, ref newIndex);
      defaultIndex = newIndex;

      if (result.NewItemIndex < 0)
      {
        result.NewItemIndex = defaultIndex;
        result.WarningAutoChange = true;
      }

      return result;
    }

    public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
    {
      GetSucTempModeListResult result = new GetSucTempModeListResult();

      int newIndex = -1;
      int defaultIndex = -1;

      result.ErrorCode = 0;
      result.ErrorText = "";
      result.WarningAutoChange = false;


      GetSucTempModeList_Fill(result, enSucTempMode.PREDEF, ref newIndex);
      defaultIndex = newIndex;
      GetSucTempModeList_Fill(result, enSucTempMode.USEFUL, ref newIndex);
      if (Input.Refrigerant != enRef.R290)
        defaultIndex = newIndex;

      if (result.NewItemIndex < 0)
      {
        result.NewItemIndex = defaultIndex;
        result.WarningAutoChange = true;
      }

      return result;
    }

    #endregion

    #region Ausgabeprogramme für Schemagrafiken
    /// <summary>
    /// -200 acts as the "no value" marker. A calculated condensing temperature from the first
    /// result overrides the input value, and the input value is used only in CondTemp mode. With no
    /// result and another mode the label is "n/a".
    /// </summary>
    public override string GetSchemaDrawing_T5()
    {
      double tc = -200;
      if (Input.CondTempCapMode == enCondTempCapMode.CondTemp)
        tc = Input.TempCond;
      if (Output.CalcResList.Count > 0)
        tc = Output.CalcResList[0].TempCond;

      if (tc > -200)
        return GetSchemaDrawing_Temp(1, tc);
      else
        return "n/a";
    }

    public override string GetSchemaDrawing_T7()
    {
      double tc = -200;
      double tc_sc = -200;

      if (Input.CondTempCapMode == enCondTempCapMode.CondTemp)
        tc = Input.TempCond;
      if (Output.CalcResList.Count > 0)
        tc = Output.CalcResList[0].TempCond;
      // The label shows the bubble temperature at tc minus TempLiquid. For example, a bubble value
      // of 50 and a TempLiquid of 2 give 48. It stays at the marker, and so reads "n/a", when tc
      // is unknown.
      if (tc > -200)
        tc_sc = GetTCBubble(tc) - Input.TempLiquid;

      if (tc_sc > -200)
        return GetSchemaDrawing_Temp(1, tc_sc);
      else
        return "n/a";
    }

    /// <summary>
    /// Fixed points are added to the stnd schema. The SUC_T3_LP point is left out for R1234ze,
    /// R410A, R450A and R507A.
    /// </summary>
    public override SchemaDrawingDataResult GetSchemaDrawing_Points()
    {
      SchemaDrawingDataResult result = new SchemaDrawingDataResult();

      result.FileName = "schema_wv_stnd";

      result.AddPoint(enSchemaPoint.SA_MANOMVALVE_HP, "", 2, 216);
      result.AddPoint(enSchemaPoint.CC_AIRTEMPTOUT, "", 45, 107);
      result.AddPoint(enSchemaPoint.CC_AIRTEMPIN, "", 45, 87);
      result.AddPoint(enSchemaPoint.CC_COND, "", 190, 66);
      if (Input.Refrigerant != enRef.R1234ze && Input.Refrigerant != enRef.R410A && Input.Refrigerant != enRef.R450A && Input.Refrigerant != enRef.R507A)
        result.AddPoint(enSchemaPoint.SUC_T3_LP, "", 170, 160);
      return result;
    }
    #endregion

    /// <summary>
    /// Returns a new UILogicWV bound to this calculation instance.
    /// </summary>
    public override UILogicBase GetUILogic()
    {
      return new UILogicWV(this);
    }

    protected override string GetPdfFilenameTemplate()
    {
      return GetPdfFilenameTemplate(Input);
    }

    /// <summary>
    /// Returns a fixed template string with bracketed placeholders, whatever the input holds.
    /// </summary>
    public static string GetPdfFilenameTemplate(CalculationInput input)
    {
      return @"[VERDICHTERNAME]; [KÄLTEMITTEL]; t_w_in [T_WATER_IN]";
    }
  }
}
