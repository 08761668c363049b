/*
 * Builds and refreshes the input form for a second calculation variant. The constructor adds the
 * controls and hooks the PAR, EER and usage-type events, and each ChainUpdate_X override hands on
 * to the next input's Update method. A full refresh starts at Update_Method and runs through
 * compressor kind and series, compressor selection, temperatures, the operating-point matrix,
 * subcooling, power control and power supply. It ends in Update_Visibility, which decides
 * visibility from the modes, the series and the calculation's checks. ChangeAllComprSelBoxesInARow
 * copies one compressor choice to the later slots of a circuit.
 */
using System;

namespace Tordalio
{
  public class UILogicESC: UILogicBase
  {
    /// <summary>
    /// The update chain below visits these inputs in the same order as they are added here, and
    /// Update_Visibility runs last.
    /// </summary>
    public UILogicESC(CalculationBase calc): base(calc)
    {
      // alle Eingabe-Controls hinzufügen

      AddInput_Method();
      AddInput_Refrigerant();
      AddInput_BaseTemp();
      AddInput_ComprKind();
      AddInput_Series();
      AddInput_CalcMethod();
      AddInput_UsageType();
      AddInput_Group((int)InputText.Input_ComprSelection, "GROUP_ComprSelection"); 
      AddInput_Capacity();
      AddInput_ComprType();
      AddInput_IncOldTypes();
      AddInput_TitleBar((int)InputID.CircleComprList1, "PAR_Circle\r 1");
      AddInput_CircleComprList(1);
      AddInput_TitleBar((int)InputID.CircleComprList2, "PAR_Circle\r 2"); // für 2. Laufwerk
      AddInput_CircleComprList(2);
      AddInput_Group((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint");
      AddInput_Temp0();
      AddInput_TempCond();
      AddInput_OpPointsMatrix();
      AddInput_Group((int)InputText.Input_EvapCond, "GROUP_OperatingConditions");
      AddInput_Economizer();
      AddInput_SubcMethod();
      AddInput_TempLiquid();
      AddInput_TempLiquidSubc();
      AddInput_TempSuction();
      AddInput_TempUsefulSuperheat();
      AddInput_TempDiffCond();
      // Update_Visibility later looks up this group by the same InputText id to show or hide it.
      AddInput_Group((int)InputText.Input_Drive, "td_capreg");
      AddInput_PowerControlNone();
      AddInput_PowerControlVaripack();
      AddInput_Group((int)InputText.Input_PowerSupply, "GROUP_PowerSupply");
      AddInput_PowerFrequence();
      AddInput_MotorVoltage();

      // ChainUpdate der Abhängigk. durch Logik ersetzt (Event-Method.), 

      InputData.ModePARChanged += new EventHandler(InputData_ModePARChanged);
      InputData.ModeEERChanged += new EventHandler(InputData_ModeEERChanged);
      InputData.UsageTypeChanged += new EventHandler(InputData_UsageTypeChanged);
    }

    private void InputData_ModePARChanged(object sender, EventArgs e)
    {
      if (InputData.ModePAR && !InputData.ModeEER)
      {
        InputData.CalcMethod = enCalcMethod.Points1; // nicht für PAR-Berechnungen
      }
      Calculation.GetOpPointsMatrix(true); // ist Klat/Umin-Matrix für PAR gültig
    }

    /// <summary>
    /// EER selects EN12900_EER whatever the unit system. Turning EER off returns to Points1 even
    /// when PAR stays on.
    /// </summary>
    private void InputData_ModeEERChanged(object sender, EventArgs e)
    {
      if (InputData.ModeEER)
      {
        InputData.CalcMethod = enCalcMethod.EN12900_EER; // nur für EER-Berechnungen
      }
      else
      {
        InputData.CalcMethod = enCalcMethod.Points1;
      }
      Calculation.GetOpPointsMatrix(true); // ist Klat/Umin-Matrix für EER gültig
    }

    private void InputData_UsageTypeChanged(object sender, EventArgs e)
    {
      Calculation.GetOpPointsMatrix(true); // ist Klat/Umin-Matrix gültig
    }

    protected override void CompressorChanged()
    {
      ResetCircleCompressor();
      base.CompressorChanged();
    }

    /// <summary>
    /// Economizer inputs in this variant use the ED operating mode.
    /// </summary>
    protected override enOpMode EconomizerOpMode
    {
      get { return enOpMode.ED; }
    }

    // Funktion: InternalUpdateAll()
    //
    // ruft den Kettenstart auf
    //
    // !!! Diese Funktion führt zum kompletten Update der Anzeige   !!!
    // !!! sollte also nur beim ersten Bildaufbau (Last_OnAllLoaded) !!!
    // !!! oder beim Rücksetzen aufgerufen werden                   !!!

    protected override void InternalUpdateAll(bool reset = false)
    {
      // A full refresh starts the chain at the method input, with reset=true mapped to
      // UIResetMode.Reset.
      Update_Method(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
    }

    int updateFirstCounter = 0;

    /// <summary>
    /// Restarts the chain from the method input with a depth guard. The counter is raised on entry
    /// and lowered on exit: nested levels up to 9 run, and level 10 only logs. On an exception the
    /// counter is reset to 0 and the exception is rethrown.
    /// </summary>
    protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
    {
      try
      { // Absicherung gegen Rekursionen
        ++updateFirstCounter;
        if (updateFirstCounter < 10)
        {
          Update_Method(chain, reset);
        }
        else
        {
          // Kaskadierung manuell abbrechen
          GlobalOptions.WriteLog("UILogicESC::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
        }
        --updateFirstCounter;
        if (updateFirstCounter < 0)
        {
          updateFirstCounter = 0;
        }
      }
      catch
      { // Ausnahmefall - Update_First-Counter auf 0 zurücksetzen
        updateFirstCounter = 0;
        throw;
      }
    }

    /// <summary>
    /// Each link passes chain and reset unchanged to the next input. Both circuit lists go to
    /// Temp0, and both matrix links go to Economizer.
    /// </summary>
    protected override void ChainUpdate_Method(UIChainMode chain, UIResetMode reset)
    {
      Update_Refrigerants(chain, reset);
    }

    protected override void ChainUpdate_Refrigerants(UIChainMode chain, UIResetMode reset)
    {
      Update_BaseTemp(chain, reset);
    }

    protected override void ChainUpdate_BaseTemp(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprKind(chain, reset);
    }

    protected override void ChainUpdate_ComprKind(UIChainMode chain, UIResetMode reset)
    {
      Update_Series(chain, reset);
    }

    protected override void ChainUpdate_Series(UIChainMode chain, UIResetMode reset)
    {
      Update_CalcMethod(chain, reset);
    }

    protected override void ChainUpdate_CalcMethod(UIChainMode chain, UIResetMode reset)
    {
      Update_UsageType(chain, reset);
    }

    protected override void ChainUpdate_UsageType(UIChainMode chain, UIResetMode reset)
    {
      Update_Capacity(chain, reset);
    }

    protected override void ChainUpdate_Capacity(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprType(chain, reset);
    }

    protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
    {
      Update_IncOldTypes(chain, reset);
    }

    protected override void ChainUpdate_IncOldTypes(UIChainMode chain, UIResetMode reset)
    {
      Update_CircleComprList(chain, reset);
    }

    protected override void ChainUpdate_CircleComprList1(UIChainMode chain, UIResetMode reset)
    {
      Update_Temp0(chain, reset);
    }

    protected override void ChainUpdate_CircleComprList2(UIChainMode chain, UIResetMode reset)
    {
      Update_Temp0(chain, reset);
    }

    protected override void ChainUpdate_Temp0(UIChainMode chain, UIResetMode reset)
    {
      Update_TempCond(chain, reset);
    }

    protected override void ChainUpdate_TempCond(UIChainMode chain, UIResetMode reset)
    {
      Update_OpPointsMatrix(chain, reset);   // OPPM (1/2) + Daten
    }

    protected override void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset)
    {
      Update_Economizer(chain, reset);
    }

    protected override void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset)
    {
      Update_Economizer(chain, reset);
    }

    protected override void ChainUpdate_Economizer(UIChainMode chain, UIResetMode reset)
    {
      Update_SubcMethod(chain, reset);
    }

    protected override void ChainUpdate_SubcMethod(UIChainMode chain, UIResetMode reset)
    {
      Update_TempLiquid(chain, reset);
    }

    protected override void ChainUpdate_TempLiquid(UIChainMode chain, UIResetMode reset)
    {
      Update_TempLiquidSubc(chain, reset);
    }

    protected override void ChainUpdate_TempLiquidSubc(UIChainMode chain, UIResetMode reset)
    {
      Update_TempSuction(chain, reset);
    }

    protected override void ChainUpdate_TempSuction(UIChainMode chain, UIResetMode reset)
    {
      Update_TempUsefulSuperheat(chain, reset);
    }

    protected override void ChainUpdate_TempUsefulSuperheat(UIChainMode chain, UIResetMode reset)
    {
      Update_TempDiffCond(chain, reset);
    }

    protected override void ChainUpdate_TempDiffCond(UIChainMode chain, UIResetMode reset)
    {
      Update_PowerControlNone(chain, reset);
    }

    protected override void ChainUpdate_PowerControlNone(UIChainMode chain, UIResetMode reset)
    {
      Update_PowerControlVaripack(chain, reset);
    }

    protected override void ChainUpdate_PowerControlVaripack(UIChainMode chain, UIResetMode reset)
    {
      Update_PowerFrequence(chain, reset);
    }

    protected override void ChainUpdate_PowerFrequence(UIChainMode chain, UIResetMode reset)
    {
      Update_MotorVoltage(chain, reset);
    }

    /// <summary>
    /// Last link. The visibility pass takes no chain or reset arguments; every element update it
    /// makes is Unchained with Normal reset.
    /// </summary>
    protected override void ChainUpdate_MotorVoltage(UIChainMode chain, UIResetMode reset)
    {
      Update_Visibility();
    }

    // Funktion: Update_Visibility
    //
    // prüft, welche Eingabe-Elemente angezeigt werden sollen und
    // ruft ggf. den Änderungsprozess für diese auf 

    private void Update_Visibility()
    {
      // Each FindElement result is dereferenced without a null check, so every looked-up input
      // must have been added by the constructor, or a NullReferenceException is thrown. Elements
      // are updated only when their visibility flips.
      InputElement Element = null;

      // Berechnungsmethode-Liste

      Element = FindElement((int)InputID.CalcMethod);
      bool ShowCalcMethod = InputData.ModePAR || InputData.ModeEER;
      if (Element.IsVisible != ShowCalcMethod)
      {
        Element.IsVisible = ShowCalcMethod;
        Update_CalcMethod(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // Einsatzbereich-Liste

      Element = FindElement((int)InputID.UsageType);
      bool ShowUsageType = InputData.ModeEER;
      if (Element.IsVisible != ShowUsageType)
      {
        Element.IsVisible = ShowUsageType;
        Update_UsageType(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // Flüssigkeitstemperatur-Liste (unterterzbahlt)

      Element = FindElement((int)InputID.TempLiquidSubc);
      // Visibility of the subcooled liquid list comes from the calculation's list result, asked
      // with false.
      bool ShowTempLiquidSubc = Calculation.GetLiqTempSubcModeList(false).Visible;
      if (Element.IsVisible != ShowTempLiquidSubc)
      {
        Element.IsVisible = ShowTempLiquidSubc;
        Update_TempLiquidSubc(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // weitere Baureihen einbeziehen

      Element = FindElement((int)InputID.IncOldTypes);
      // The older-series option shows only when PAR and EER are both off and the series is OCT or
      // ECT. Example: both modes off with series OCT shows it, while EER on hides it for any
      // series.
      bool ShowIncOldTypes = !InputData.ModePAR && !InputData.ModeEER && (InputData.Series == enSeries.OCT || InputData.Series == enSeries.ECT);
      if (Element.IsVisible != ShowIncOldTypes)
      {
        Element.IsVisible = ShowIncOldTypes;
        Update_IncOldTypes(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // Verdichter-Ausgangsliste in Vorderreihe, 1. Laufwerk
     
      Element = FindElement((int)InputID.CircleComprList1);
      Element.IsVisible = ShowCircleComprListElements(1);

      // Verdichter-Ausgangsliste in 2. Laufwerk

      Element = FindElement((int)InputID.CircleComprList2);
      Element.IsVisible = ShowCircleComprListElements(2);

      // Verdampfungstemperatur 

      Element = FindElement((int)InputID.Temp0);
      bool ShowTemp0 = !InputData.ModePAR && !InputData.ModeEER;
      if (Element.IsVisible != ShowTemp0)
      {
        Element.IsVisible = ShowTemp0;
        Update_Temp0(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // Verflüssigungstemperatur 
 
      Element = FindElement((int)InputID.TempCond);
      bool ShowTempCond = !InputData.ModePAR && !InputData.ModeEER;
      if (Element.IsVisible != ShowTempCond)
      {
        Element.IsVisible = ShowTempCond;
        Update_TempCond(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // Verdampfungs- und Verflüssigungstemp.-Matrix

      ShowOpPointsMatrixElements();

      // Economiser

      Element = FindElement((int)InputID.Economizer);
      // Economizer visibility comes from the calculation's economizer check, asked with true.
      CheckResult Check = Calculation.GetEconomizerCheck(true);
      if (Element.IsVisible != Check.Visible)
      {
        Element.IsVisible = Check.Visible;
        Update_Economizer(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // Unterkühlungsgrad (Liste)

      Element = FindElement((int)InputID.SubcMethod);
      bool ShowSubcMethod = InputData.ModePAR || InputData.ModeEER;
      if (Element.IsVisible != ShowSubcMethod)
      {
        Element.IsVisible = ShowSubcMethod;
        Update_SubcMethod(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // Verflüssigungstemp.-Differenz

      Element = FindElement((int)InputID.TempDiffCond);
      bool ShowTempDiffCond = InputData.ModeEER;
      if (Element.IsVisible != ShowTempDiffCond)
      {
        Element.IsVisible = ShowTempDiffCond;
        Update_TempDiffCond(UIChainMode.Unchained, UIResetMode.Normal, Element);
      }

      // PowerControl

      Element = FindElement((int)InputText.Input_Drive);
      // The drive group is found by its InputText id and only toggled; no update call follows.
      bool ShowPowerControl = !InputData.ModePAR && !InputData.ModeEER;
      if (Element.IsVisible != ShowPowerControl)
      {
        Element.IsVisible = ShowPowerControl;
      }

    }

    /// <summary>
    /// Writes the chosen compressor's type and text into slot cno of the circuit, then copies the
    /// same selection into every later slot up to 9 and refreshes each slot's list element. Each
    /// target id is elid with its last two digits replaced by the slot number: for example, elid
    /// 2103 with cno 3 gives ids 2104 through 2109. Each call receives the list result of the
    /// previous call, starting from null. With cno 9 or more, only the own slot is written.
    /// </summary>
    protected override void ChangeAllComprSelBoxesInARow(int cno, int circle, int elid, GetComprListResult.comprdata compr)
    {
      // alle Verdichterselectbox nach diesem ändern (gleicher Typ, gleicher Text, erlaubte sind durch Check ohnehin abgesichert)

      CalculationInput.selpercomprdata selcompr = InputData.GetSelPerCompr(cno, circle);
      selcompr.Ctype = compr.type;
      selcompr.Ctext = compr.text;
      InputData.SetSelPerCompr(selcompr, cno, circle);

      GetCircleComprListResult comprlist = null;

      for (int cnr = cno + 1; cnr < 10; ++cnr)
      {
        // ComprList der anderen im Crank aktualisieren (Ctype und Ctext sind jeweils die gleichen - einfach kopieren, wird eventuell später ersetzt) 

        InputData.SetSelPerCompr(selcompr, cnr, circle);

        int eid = elid - (elid % 100) + cnr; // alle Verdichter-Listen des Laufwerks (cnr)
        comprlist = Update_CircleComprList3(UIChainMode.Unchained, UIResetMode.Normal, null, eid, comprlist, compr.serie);
      }
    }
  }
}
