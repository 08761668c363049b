/*
 * Builds a calculation's input form and keeps its inputs consistent. The constructor adds the
 * inputs in display order. The ChainUpdate overrides then pass each update on in that same order,
 * skipping group headers, so one chained update runs from Refrigerants to MotorVoltage and ends in
 * Update_Visibility. InternalUpdateAll and ChainUpdate_First both enter the chain at
 * Update_Refrigerants. Changes of ModeEER and UsageType in InputData rebuild the operating-point
 * matrix, and ModeEER also decides whether CalcMethod and UsageType or Temp0 and TempAmbient are
 * shown.
 */
using System;

namespace Tordalio
{
  public class UILogicLSH : UILogicBase
  {
    #region Constructor ----------------------------------------------------------------
    public UILogicLSH(CalculationBase calc) : base(calc)
    {
      // Eingabefenster Eingabeelement hinzüfügen
      AddInput_Refrigerant  ();
      AddInput_BaseTemp     ();
      AddInput_CalcMethod   ();

      AddInput_UsageType    ();
      AddInput_ComprKind    ();

      // Each of the four group headers in this form passes the two extra true arguments. Headers
      // get no step of their own in the update chain.
      AddInput_Group        ((int)InputText.Input_ComprSelection, "GROUP_ComprSelection", true, true);
      AddInput_Capacity     ();
      AddInput_ComprType    ();
      AddInput_IncOldTypes  ();

      AddInput_Group        ((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint", true, true);
      AddInput_Temp0        ();
      AddInput_TempAmbient  ();
      AddInput_OpPointsMatrix ();

      AddInput_Group        ((int)InputText.Input_EvapCond, "GROUP_OperatingConditions", true, true);
      AddInput_LiquidSubCooler  ();
      AddInput_TempSuction      ();
      AddInput_TempUsefulSuperheat ();

      AddInput_Group        ((int)InputText.Input_Drive, "GROUP_PowerSupply", true, true);
      AddInput_PowerFrequence ();
      AddInput_MotorVoltage   ();

      // EventHandler für die Änderung eines Eingabewertes suchen
      InputData.ModeEERChanged      += InputData_ModeEERChanged;      
      InputData.UsageTypeChanged  += InputData_UsageTypeChanged;
    }
    #endregion
    
    #region InputData.ModeEERChanged() -------------------------------------------------
    /// <summary>
    /// Every toggle overwrites CalcMethod: EER on forces HP and EER off forces Points1, whatever
    /// the user had picked. GetOpPointsMatrix(true) is called after the method is set, so it sees
    /// the new CalcMethod.
    /// </summary>
    private void InputData_ModeEERChanged(object sender, EventArgs e)
    {
      if (InputData.ModeEER)
      {
        InputData.CalcMethod = enCalcMethod.HP; 
      }
      else
      {
        InputData.CalcMethod = enCalcMethod.Points1;
      }

      Calculation.GetOpPointsMatrix(true);
    }
    #endregion
    
    #region InputData_UsageTypeChanged() -----------------------------------------------
    /// <summary>
    /// A usage-type change only rebuilds the operating-point matrix; no input value is changed
    /// here.
    /// </summary>
    private void InputData_UsageTypeChanged(object sender, EventArgs e)
    {
      Calculation.GetOpPointsMatrix(true);
    }
    #endregion
    
    #region InternalUpdateAll() --------------------------------------------------------
    /// <summary>
    /// Full refresh from the first input in Chained mode. The reset flag maps true to
    /// UIResetMode.Reset and false to UIResetMode.Normal.
    /// </summary>
    protected override void InternalUpdateAll(bool reset = false)
    {
      Update_Refrigerants(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
    }
    #endregion

    #region int updateFirstCounter = 0; ------------------------------------------------
    /// <summary>
    /// Number of ChainUpdate_First calls in progress on this instance, nested inside one another;
    /// zero when none is running.
    /// </summary>
    private int updateFirstCounter = 0;
    #endregion

    #region ChainUpdate_First() --------------------------------------------------------
    /// <summary>
    /// Re-entry guard. Each call raises the counter, and the chain runs only at depths 1 to 9.
    /// Example: if the chain keeps calling back into this method, calls one to nine each run
    /// Update_Refrigerants. The tenth sees 10, writes a log entry and returns without updating.
    /// Each level then lowers the counter as the stack unwinds.
    /// </summary>
    protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
    {
      try
      {
        updateFirstCounter++;
        if (updateFirstCounter < 10)
          Update_Refrigerants(chain, reset);
        else
          GlobalOptions.WriteLog("UILogicHHK::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
        updateFirstCounter--;
        // Clamps the counter at zero so it can never go negative.
        if  (updateFirstCounter < 0) updateFirstCounter = 0;
      }
      catch
      {
        // An exception skips the decrement, so the counter is cleared before rethrowing. Otherwise
        // each failure would leave it raised, and later calls would reach the limit sooner.
        updateFirstCounter = 0;
        throw;
      }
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
      Update_UsageType(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_UsageType() ----------------------------------------------------
    protected override void ChainUpdate_UsageType(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprKind(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_ComprKind() ----------------------------------------------------
    protected override void ChainUpdate_ComprKind(UIChainMode chain, UIResetMode reset)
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
    protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
    {
      Update_IncOldTypes(chain, reset);
    }
    #endregion

    #region ChainUpdate_IncOldTypes() --------------------------------------------------
    protected override void ChainUpdate_IncOldTypes(UIChainMode chain, UIResetMode reset)
    {
      Update_Temp0(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_Temp0() --------------------------------------------------------
    protected override void ChainUpdate_Temp0(UIChainMode chain, UIResetMode reset)
    {
      Update_TempAmbient(chain, reset);
    }
    #endregion

    #region ChainUpdate_TempAmbient() -------------------------------------------------
    protected override void ChainUpdate_TempAmbient(UIChainMode chain, UIResetMode reset)
    {
      Update_OpPointsMatrix(chain, reset);
    }
    #endregion

    #region ChainUpdate_OpPointsMatrix_Hdln() ------------------------------------------
    /// <summary>
    /// The headline path and the line path of the matrix both continue with LiquidSubCooler, so the
    /// chain rejoins whichever part of the matrix was updated.
    /// </summary>
    protected override void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset)
    {
      Update_LiquidSubCooler(chain, reset);
    }
    #endregion

    #region ChainUpdate_OpPointsMatrix_Line() ------------------------------------------
    protected override void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset)
    {
      Update_LiquidSubCooler(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_LiquidSubCooler() ----------------------------------------------
    protected override void ChainUpdate_LiquidSubCooler(UIChainMode chain, UIResetMode reset)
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
      Update_PowerFrequence(chain, reset);
    }
    #endregion

    #region ChainUpdate_PowerFrequence() -----------------------------------------------
    protected override void ChainUpdate_PowerFrequence(UIChainMode chain, UIResetMode reset)
    {
      Update_MotorVoltage(chain, reset);
    }
    #endregion

    #region ChainUpdate_MotorVoltage() -------------------------------------------------
    /// <summary>
    /// MotorVoltage is the last input added, so the chain ends by recomputing visibility.
    /// </summary>
    protected override void ChainUpdate_MotorVoltage(UIChainMode chain, UIResetMode reset)
    {
      Update_Visibility();
    }
    #endregion
      
    #region Update_Visibility() --------------------------------------------------------
    /// <summary>
    /// CalcMethod and UsageType are shown only in EER mode; Temp0 and TempAmbient are shown only
    /// outside it. Example: with ModeEER true the first two become visible and the two temperatures
    /// are hidden; with it false the reverse holds.
    /// </summary>
    private void Update_Visibility()
    {
      InputElement element;
      
      element = FindElement((int)InputID.CalcMethod);
      bool enable = (InputData.ModeEER == true);
      // Refreshes only when visibility actually flips. The refresh covers just this element, using
      // UIChainMode.Unchained rather than the chain mode of the running update.
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_CalcMethod(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
      
      element = FindElement((int)InputID.UsageType);
      enable = (InputData.ModeEER == true);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_UsageType(UIChainMode.Unchained, UIResetMode.Normal, element);
      }

      element = FindElement((int)InputID.Temp0);
      enable = (InputData.ModeEER == false);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_Temp0(UIChainMode.Unchained, UIResetMode.Normal, element);
      }

      element = FindElement((int)InputID.TempAmbient);
      enable = (InputData.ModeEER == false);
      if (element.IsVisible != enable)
      {
        element.IsVisible = enable;
        Update_TempAmbient(UIChainMode.Unchained, UIResetMode.Normal, element);
      }

      // The matrix elements are handled on every pass, whether or not any element above changed.
      ShowOpPointsMatrixElements();
    }
    #endregion
  }
}
