
/*
 * Sets up a shorter input form with no mode-dependent elements. Inputs are added in display order,
 * and the ChainUpdate overrides pass each update on in that order from Update_Refrigerants to
 * MotorVoltage, skipping group headers. Power control appears as two rows, PowerControlNone and
 * PowerControlVaripack, which PowerControlType maps to control types. InternalUpdateAll and
 * ChainUpdate_First both enter at Update_Refrigerants. No InputData events are subscribed, and
 * Update_Visibility changes nothing, so each element keeps the visibility it was added with.
 */
namespace Tordalio
{
  public class UILogicSHK : UILogicBase
  {
    #region Constructor ----------------------------------------------------------------
    public UILogicSHK(CalculationBase calc) : base(calc)
    {
      // Eingabefenster Eingabeelement hinzüfügen
      AddInput_Refrigerant          ();
      AddInput_BaseTemp             ();
      AddInput_Group                        ((int)InputText.Input_ComprSelection, "GROUP_ComprSelection");
      AddInput_Capacity                     ();
      AddInput_ComprType                    ();
      AddInput_Group                        ((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint");
      AddInput_Temp0                        ();
      AddInput_TempCond                     ();
      AddInput_Group                        ((int)InputText.Input_EvapCond, "GROUP_OperatingConditions");
      AddInput_LiquidSubCooler              ();
      AddInput_TempLiquid                   ();
      AddInput_TempSuction                  ();
      AddInput_TempUsefulSuperheat          ();

      // This group holds the two power-control rows added next.
      AddInput_Group                        ((int)InputText.Input_Drive, "td_capreg");
      AddInput_PowerControlNone             ();
      AddInput_PowerControlVaripack         ();

      AddInput_Group                        ((int)InputText.Input_PowerSupply, "GROUP_PowerSupply");
      AddInput_PowerFrequence               ();
      AddInput_MotorVoltage                 ();
    }
    #endregion

    #region PowerControlType() ---------------------------------------------------------
    // Scroll: without inverter the compressors run in lead control, the inverter controls stepless
    protected override enPowCtrlType PowerControlType(InputID row)
    {
      // Example: PowerControlVaripack gives CRStepless, while PowerControlNone, or any other row
      // passed in, gives LeadControl.
      return row == InputID.PowerControlVaripack ? enPowCtrlType.CRStepless : enPowCtrlType.LeadControl;
    }
    #endregion

    #region InternalUpdateAll() --------------------------------------------------------
    /// <summary>
    /// Full refresh from Refrigerants; reset true becomes UIResetMode.Reset and false becomes
    /// Normal.
    /// </summary>
    protected override void InternalUpdateAll(bool reset = false)
    {
      Update_Refrigerants(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
    }
    #endregion

    #region int updateFirstCounter = 0; ------------------------------------------------
    /// <summary>
    /// Nesting depth of ChainUpdate_First on this instance.
    /// </summary>
    private int updateFirstCounter = 0;
    #endregion

    #region ChainUpdate_First() --------------------------------------------------------
    /// <summary>
    /// Each entry raises the depth, and only depths under 10 run Update_Refrigerants. A tenth
    /// nested call logs and returns, and the depth falls again as the calls unwind.
    /// </summary>
    protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
    {
      try
      {
        updateFirstCounter++;
        if (updateFirstCounter < 10)
          Update_Refrigerants(chain, reset);
        else
          GlobalOptions.WriteLog("UILogicSHK::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
        updateFirstCounter--;
        // Never lets the depth fall below zero.
        if  (updateFirstCounter < 0) updateFirstCounter = 0;
      }
      catch
      {
        // A throwing chain skips the decrement, so the depth is zeroed before rethrowing;
        // otherwise later calls would hit the limit early.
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
      // This form adds no CalcMethod input, so BaseTemp goes straight to Capacity.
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
    /// No circle list or old-types input here, so ComprType leads directly to Temp0.
    /// </summary>
    protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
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
      // There is no operating-point matrix in this form, so TempCond goes straight to
      // LiquidSubCooler.
      Update_LiquidSubCooler(chain, reset);
    }
    #endregion

    #region ChainUpdate_LiquidSubCooler() ----------------------------------------------
    protected override void ChainUpdate_LiquidSubCooler(UIChainMode chain, UIResetMode reset)
    {
      Update_TempLiquid(chain, reset);
    }
    #endregion    
    
    #region ChainUpdate_TempLiquid() ---------------------------------------------------
    protected override void ChainUpdate_TempLiquid(UIChainMode chain, UIResetMode reset)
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
      // The two power-control rows are updated in sequence, None before Varipack, matching the
      // order they were added.
      Update_PowerControlNone(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_PowerControlNone() ------------------------------------------
    protected override void ChainUpdate_PowerControlNone(UIChainMode chain, UIResetMode reset)
    {
      Update_PowerControlVaripack(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_PowerControlVaripack() ------------------------------------------
    protected override void ChainUpdate_PowerControlVaripack(UIChainMode chain, UIResetMode reset)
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
    /// MotorVoltage is the last input, so the chain ends with the visibility pass.
    /// </summary>
    protected override void ChainUpdate_MotorVoltage(UIChainMode chain, UIResetMode reset)
    {
      Update_Visibility();
    }
    #endregion

    #region Update_Visibility() --------------------------------------------------------
    private void Update_Visibility()
    {
    }
    #endregion
  }
}
