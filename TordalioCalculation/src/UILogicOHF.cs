/*
 * Sets up and refreshes the input form of one calculation. The constructor registers the inputs in
 * display order. An update then runs as a chain: each ChainUpdate override calls the Update of the
 * next input in that same order, from Refrigerants to ComprRPM2. The chain ends in
 * Update_Visibility, which shows or hides the capacity regulation and expanded limits inputs
 * according to what Calculation reports. A counter shared across nested ChainUpdate_First calls
 * caps how deep they can go.
 */
using System;

namespace Tordalio
{
  public class UILogicOHF : UILogicBase
  {
    #region Constructor ----------------------------------------------------------------
    /// <summary>
    /// Inputs are added in the order they appear on the form. Each AddInput_Group call takes an
    /// InputText id and a token key and precedes the inputs that belong to it. The ChainUpdate
    /// overrides below hand updates along in this same order.
    /// </summary>
    public UILogicOHF(CalculationBase calc) : base(calc)
    {
      // Eingabefenster Eingabeelement hinzüfügen (offene Verdichter, Frequenz/Drehzahl gegeben)
      AddInput_Refrigerant          ();
      AddInput_Group                        ((int)InputText.Input_ComprSelection, "GROUP_ComprSelection");
      AddInput_Capacity                     ();
      AddInput_ComprType                    ();
      AddInput_Group                        ((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint");
      AddInput_Temp0                        ();
      AddInput_TempCond                     ();
      AddInput_Group                        ((int)InputText.Input_EvapCond, "GROUP_OperatingConditions");
      AddInput_TempLiquid                   ();
      AddInput_TempSuction                  ();
      AddInput_TempUsefulSuperheat          ();
      AddInput_CapacityRegulation           ();
      AddInput_ExpandedLimits               ();
      AddInput_Group                        ((int)InputText.Input_Drive, "GROUP_Drive");
      AddInput_ComprRPM2                    (false);
    }
    #endregion

    #region InternalUpdateAll() --------------------------------------------------------
    /// <summary>
    /// A full refresh starts the chain at the refrigerant, the first input. The reset flag becomes
    /// UIResetMode.Reset or Normal and is passed unchanged down the whole chain.
    /// </summary>
    protected override void InternalUpdateAll(bool reset = false)
    {
      Update_Refrigerants(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
    }
    #endregion

    #region int updateFirstCounter = 0; ------------------------------------------------
    /// <summary>
    /// Depth of the ChainUpdate_First calls now running on this instance, so a call that re-enters
    /// through the chain can see how deeply it is nested.
    /// </summary>
    private int updateFirstCounter = 0;
    #endregion

    #region ChainUpdate_First() --------------------------------------------------------
    protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
    {
      try
      {
        updateFirstCounter++;
        // Below ten nested calls the chain runs. The tenth nested call only writes a log entry and
        // returns, which ends the recursion instead of exhausting the stack.
        if (updateFirstCounter < 10)
          Update_Refrigerants(chain, reset);
        else
          GlobalOptions.WriteLog("UILogicOHF::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
        updateFirstCounter--;
        // Keeps the count at zero or above.
        if  (updateFirstCounter < 0) updateFirstCounter = 0;
      }
      catch
      {
        // On an exception the count goes back to 0 before rethrowing, so a failed update does not
        // leave the guard counting calls that have ended and blocking later updates.
        updateFirstCounter = 0;
        throw;
      }
    }
    #endregion

    #region ChainUpdate_Refrigerants() -------------------------------------------------
    /// <summary>
    /// Each override passes chain and reset on unchanged to the Update of the next input.
    /// </summary>
    protected override void ChainUpdate_Refrigerants(UIChainMode chain, UIResetMode reset)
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
      Update_ComprRPM2(chain, reset);
    }
    #endregion

    #region ChainUpdate_ComprRPM2() ----------------------------------------------------
    /// <summary>
    /// The last input in the chain updates no further input; it only re-checks which optional
    /// inputs are visible.
    /// </summary>
    protected override void ChainUpdate_ComprRPM2(UIChainMode chain, UIResetMode reset)
    {
      Update_Visibility();
    }
    #endregion

    #region Update_Visibility() --------------------------------------------------------
    private void Update_Visibility()
    {
      // Regulierung
      InputElement element = FindElement((int)InputID.CapacityRegulation);
      GetCapacityRegulationListResult regList = Calculation.GetCapacityRegulationList();
      // An element is touched only when its visibility really changes, and then it is refreshed
      // alone with UIChainMode.Unchained instead of the incoming chain mode. Expanded limits below
      // follow the same pattern with a CheckResult.
      if (element.IsVisible != regList.Visible)
      {
        element.IsVisible = regList.Visible;
        Update_CapacityRegulation(UIChainMode.Unchained, UIResetMode.Normal, element);
      }

      // Erweiterte Grenzen
      element = FindElement((int)InputID.ExpandedLimits);
      CheckResult expLimitsCheck = Calculation.GetExpandedLimitsCheck(false);
      if (element.IsVisible != expLimitsCheck.Visible)
      {
        element.IsVisible = expLimitsCheck.Visible;
        Update_ExpandedLimits(UIChainMode.Unchained, UIResetMode.Normal, element);
      }
    }
    #endregion
  }
}
