/*
 * Sets up an input form that starts with a method input and has a one-entry circle-compressor
 * list, and keeps visibility in step with ModePAR and ModeEER. The constructor adds inputs in
 * display order, and the ChainUpdate overrides pass each update on in that order, skipping group
 * headers. The chain runs from Update_Method through ComprRPM2 and ends in Update_Visibility.
 * InternalUpdateAll and ChainUpdate_First both enter at Update_Method. A ModePARChanged event may
 * reset CalcMethod and always rebuilds the operating-point matrix. Update_Visibility takes each
 * element's visibility from the mode flags or from the calculation, and refreshes only elements
 * that change.
 */
using System;

namespace Tordalio
{
  public class UILogicOHK : UILogicBase
  {
    #region Constructor ----------------------------------------------------------------
    public UILogicOHK(CalculationBase calc) : base(calc)
    {
      // Eingabefenster Eingabeelement hinzüfügen
      AddInput_Method               ();
      AddInput_Refrigerant          ();
      AddInput_BaseTemp             ();
      AddInput_CalcMethod           ();
      AddInput_Group                        ((int)InputText.Input_ComprSelection, "GROUP_ComprSelection");
      AddInput_Capacity                     ();
      AddInput_ComprType                    ();
      // The index 1 matches ShowCircleComprListElements(1) in Update_Visibility and the
      // ChainUpdate_CircleComprList1 override that continues the chain after this list.
      AddInput_CircleComprList              (1);
      AddInput_Group                        ((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint");
      AddInput_Temp0                        ();
      AddInput_TempCond                     ();
      AddInput_OpPointsMatrix               ();
      AddInput_Group                        ((int)InputText.Input_EvapCond, "GROUP_OperatingConditions");
      AddInput_SubcMethod                   ();
      AddInput_TempLiquid                   ();
      AddInput_TempLiquidSubc               ();
      AddInput_TempSuction                  ();
      AddInput_TempUsefulSuperheat          ();
      AddInput_CapacityRegulation           ();
      AddInput_ExpandedLimits               ();
      AddInput_Group                        ((int)InputText.Input_Drive, "GROUP_Drive");
      AddInput_ComprRPM                     ();
      AddInput_MotorRPM                     ();
      AddInput_DriveType                    ();
      AddInput_ComprRPM2                    (true);

      // EventHandler für die Änderung eines Eingabewertes suchen
      InputData.ModePARChanged     += InputData_ModePARChanged;
    }
    #endregion

    #region InputData_ModePARChanged() -------------------------------------------------
    /// <summary>
    /// CalcMethod is reset to Points1 only when PAR is on and EER is off. Turning PAR off, or
    /// turning it on while EER is on, leaves the method unchanged. The matrix is rebuilt in every
    /// case, after any method change.
    /// </summary>
    private void InputData_ModePARChanged(object sender, EventArgs e)
    {
      if ((InputData.ModePAR) && (InputData.ModeEER == false))
        InputData.CalcMethod = enCalcMethod.Points1; // Default nach Änderung auf PAR ist bei BEST oder STD auf STD zu setzen

      Calculation.GetOpPointsMatrix(true);
    }
    #endregion

    #region InternalUpdateAll() --------------------------------------------------------
    /// <summary>
    /// Full refresh starting at the Method input, the first step of this form's chain.
    /// </summary>
    protected override void InternalUpdateAll(bool reset = false)
    {
      Update_Method(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
    }
    #endregion

    #region int updateFirstCounter = 0; ------------------------------------------------
    /// <summary>
    /// Depth of nested ChainUpdate_First calls in progress on this instance.
    /// </summary>
    private int updateFirstCounter = 0;
    #endregion

    #region ChainUpdate_First() --------------------------------------------------------
    /// <summary>
    /// Limits nesting: the counter goes up on entry, and only depths below 10 call Update_Method.
    /// At depth 10 the call writes a log entry instead and returns. The counter then comes down as
    /// each level unwinds.
    /// </summary>
    protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
    {
      try
      {
        updateFirstCounter++;
        if (updateFirstCounter < 10)
          Update_Method(chain, reset);
        else
          GlobalOptions.WriteLog("UILogicOHK::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
        updateFirstCounter--;
        // Keeps the counter from dropping below zero.
        if  (updateFirstCounter < 0) updateFirstCounter = 0;
      }
      catch
      {
        // Clears the counter when the chain throws, because the decrement above was skipped, then
        // rethrows the same exception.
        updateFirstCounter = 0;
        throw;
      }
    }
    #endregion

    #region ChainUpdate_Method() --------------------------------------------------------
    protected override void ChainUpdate_Method(UIChainMode chain, UIResetMode reset)
    {
      Update_Refrigerants(chain, reset);
    }
    #endregion

    #region ChainUpdate_Refrigerants() -------------------------------------------------
    protected override void ChainUpdate_Refrigerants(UIChainMode chain, UIResetMode reset)
    {
      Update_BaseTemp(chain, reset);
    }
    #endregion

    #region ChainUpdate_BaseTemp() -----------------------------------------------------
    protected override void ChainUpdate_BaseTemp(UIChainMode chain, UIResetMode reset)
    {
      Update_CalcMethod(chain, reset);
    }
    #endregion
      
    #region ChainUpdate_CalcMethod() ---------------------------------------------------
    protected override void ChainUpdate_CalcMethod(UIChainMode chain, UIResetMode reset)
    {
      Update_Capacity(chain, reset);
    }
    #endregion

    #region ChainUpdate_Capacity() -----------------------------------------------------
    protected override void ChainUpdate_Capacity(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprType(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_ComprType() ----------------------------------------------------
    /// <summary>
    /// The step after ComprType is the circle-compressor list. The chain continues from there
    /// through ChainUpdate_CircleComprList1.
    /// </summary>
    protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
    {
      Update_CircleComprList(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_CircleComprList1() ---------------------------------------------
    protected override void ChainUpdate_CircleComprList1(UIChainMode chain, UIResetMode reset)
    {
      Update_Temp0(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_Temp0() --------------------------------------------------------
    protected override void ChainUpdate_Temp0(UIChainMode chain, UIResetMode reset)
    {
      Update_TempCond(chain, reset);
    }
    #endregion

    #region ChainUpdate_TempCond() -----------------------------------------------------
    protected override void ChainUpdate_TempCond(UIChainMode chain, UIResetMode reset)
    {
      Update_OpPointsMatrix(chain, reset);
    }
    #endregion

    #region ChainUpdate_OpPointsMatrix_Hdln() ------------------------------------------
    /// <summary>
    /// Both matrix paths, headline and line, lead on to SubcMethod, so the chain rejoins at one
    /// point.
    /// </summary>
    protected override void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset)
    {
      Update_SubcMethod(chain, reset);
    }
    #endregion

    #region ChainUpdate_OpPointsMatrix_Line() ------------------------------------------
    protected override void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset)
    {
      Update_SubcMethod(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_SubcMethod() ---------------------------------------------------
    protected override void ChainUpdate_SubcMethod(UIChainMode chain, UIResetMode reset)
    {
      Update_TempLiquid(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_TempLiquid() ---------------------------------------------------
    protected override void ChainUpdate_TempLiquid(UIChainMode chain, UIResetMode reset)
    {
      Update_TempLiquidSubc(chain, reset);
    }
    #endregion

    #region ChainUpdate_TempLiquidSubc() -----------------------------------------------
    protected override void ChainUpdate_TempLiquidSubc(UIChainMode chain, UIResetMode reset)
    {
      Update_TempSuction(chain, reset);
    }
    #endregion

    #region ChainUpdate_TempSuction() --------------------------------------------------
    protected override void ChainUpdate_TempSuction(UIChainMode chain, UIResetMode reset)
    {
      Update_TempUsefulSuperheat(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_TempUsefulSuperheat() ------------------------------------------
    protected override void ChainUpdate_TempUsefulSuperheat(UIChainMode chain, UIResetMode reset)
    {
      Update_CapacityRegulation(chain, reset);
    }
    #endregion

    #region ChainUpdate_CapacityRegulation() -------------------------------------------
    protected override void ChainUpdate_CapacityRegulation(UIChainMode chain, UIResetMode reset)
    {
      Update_ExpandedLimits(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_ExpandedLimits() -----------------------------------------------
    protected override void ChainUpdate_ExpandedLimits(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprRPM(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_ComprRPM() -----------------------------------------------------
    protected override void ChainUpdate_ComprRPM(UIChainMode chain, UIResetMode reset)
    {
      Update_MotorRPM(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_MotorRPM() -----------------------------------------------------
    protected override void ChainUpdate_MotorRPM(UIChainMode chain, UIResetMode reset)
    {
      Update_DriveType(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_DriveType() ----------------------------------------------------
    protected override void ChainUpdate_DriveType(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprRPM2(chain, reset);
    }
    #endregion

    #region ChainUpdate_ComprRPM2() ----------------------------------------------------
    /// <summary>
    /// ComprRPM2 is the last input added, so the chain finishes with the visibility pass.
    /// </summary>
    protected override void ChainUpdate_ComprRPM2(UIChainMode chain, UIResetMode reset)
    {
      Update_Visibility();
    }
    #endregion
    
    #region Update_Visibility() --------------------------------------------------------
    /// <summary>
    /// Visibility has two sources. The calculation decides for CapacityRegulation, ExpandedLimits
    /// and TempLiquidSubc; ModePAR and ModeEER decide the rest. Example: PAR on and EER off shows
    /// CalcMethod, SubcMethod and ComprRPM, and hides Temp0, TempCond, MotorRPM, DriveType and
    /// ComprRPM2. With both flags off, each of these flips.
    /// </summary>
    private void Update_Visibility()
    {
      // Regulierung
      InputElement element = FindElement((int)InputID.CapacityRegulation);
      GetCapacityRegulationListResult regList = Calculation.GetCapacityRegulationList();
      // The element is refreshed on its own, with Unchained, only when its visibility differs from
      // what the list reports.
      if (element.IsVisible != regList.Visible)
      {
        element.IsVisible = regList.Visible;
        Update_CapacityRegulation(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      // Erweiterte Grenzen
      element = FindElement((int)InputID.ExpandedLimits);
      // Requested with true; only the Visible flag of the result is used here.
      CheckResult expLimitsCheck = Calculation.GetExpandedLimitsCheck(true);
      if (element.IsVisible != expLimitsCheck.Visible)
      {
        element.IsVisible = expLimitsCheck.Visible;
        Update_ExpandedLimits(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      // Berechnungsmethode
      element = FindElement((int)InputID.CalcMethod);
      // CalcMethod and SubcMethod share one rule: shown when either mode flag is set.
      bool enable = (InputData.ModePAR == true || InputData.ModeEER == true);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_CalcMethod(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      // Unterkühlungsmethode
      element = FindElement((int)InputID.SubcMethod);
      enable = (InputData.ModePAR == true || InputData.ModeEER == true);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_SubcMethod(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      // CircleComprList()
      ShowCircleComprListElements(1);

      // Verdampfungstemperatur
      element = FindElement((int)InputID.Temp0);
      // Temp0 and TempCond use the exact negation of the CalcMethod rule. After this pass, exactly
      // one of the two pairs is visible.
      enable = (InputData.ModePAR == false && InputData.ModeEER == false);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_Temp0(UIChainMode.Unchained, UIResetMode.Normal, element);
      }

      // Kondensationstemperatur
      element = FindElement((int)InputID.TempCond);
      enable = (InputData.ModePAR == false && InputData.ModeEER == false);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_TempCond(UIChainMode.Unchained, UIResetMode.Normal, element);
      }

      // Matrix elements are handled on every pass, independent of the flags above.
      ShowOpPointsMatrixElements();

      // Rotationsgeschwindigkeit PAR
      element = FindElement((int)InputID.ComprRPM);
      enable = (InputData.ModePAR == true);
      // Rpmtrigger_par is cleared on every pass, before the comparison and whether or not ComprRPM
      // changes visibility.
      InputData.Rpmtrigger_par = false;
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_ComprRPM(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      // Rotationsgeschwindigkeit Standard
      element = FindElement((int)InputID.MotorRPM);
      // MotorRPM, DriveType and ComprRPM2 are shown only when PAR is off, the complement of
      // ComprRPM; ModeEER plays no part in these four.
      enable = (InputData.ModePAR == false);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_MotorRPM(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      // Antriebsart
      element = FindElement((int)InputID.DriveType);
      enable = (InputData.ModePAR == false);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_DriveType(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      // Rotationsgeschwindigkeit Standard 2
      element = FindElement((int)InputID.ComprRPM2);
      enable = (InputData.ModePAR == false);
      // Rpmtrigger_std is cleared on every pass, like Rpmtrigger_par above.
      InputData.Rpmtrigger_std = false;
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_ComprRPM2(UIChainMode.Unchained, UIResetMode.Normal, element);
      }

      // Flüssigkeitsunterkühlung
      element = FindElement((int)InputID.TempLiquidSubc);
      // Takes the Visible flag of the liquid-subcooling mode list, requested with false. This runs
      // last, after all the mode-based elements.
      enable = Calculation.GetLiqTempSubcModeList(false).Visible;
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_TempLiquidSubc(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
    }
    #endregion
  }
}
