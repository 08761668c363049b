/*
 * Sets up an input form that starts with a series input and adds economizer, cooling and
 * oil-cooling inputs, with a capacity input chosen by user group. Inputs are added in display
 * order, and the ChainUpdate overrides pass each update on in that order from Update_Series to
 * ComprRPM, then to Update_Visibility. Group headers and the ExternalCooling label have no step.
 * The user-group test appears in the constructor and in ChainUpdate_ExternalOilCooling, and both
 * must pick the same input. ModePARChanged may reset CalcMethod and always rebuilds the
 * operating-point matrix. Update_Visibility applies the mode flags, calculation lists and
 * refrigerant to each element it finds.
 */
using System;

namespace Tordalio
{
  public class UILogicOS : UILogicBase
  {
    #region Constructor ----------------------------------------------------------------
    public UILogicOS(CalculationBase calc) : base(calc)
    {
      // Eingabefenster Eingabeelement hinzüfügen
      AddInput_Series               ();
      AddInput_Refrigerant          ();
      AddInput_BaseTemp             ();
      AddInput_CalcMethod           ();
      AddInput_Group                        ((int)InputText.Input_ComprSelection, "GROUP_ComprSelection");
      AddInput_Capacity                     ();
      AddInput_ComprType                    ();
      AddInput_IncOldTypes                  ();
      AddInput_CircleComprList              (1);
      AddInput_Group                        ((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint");
      AddInput_Temp0                        ();
      AddInput_TempCond                     ();
      AddInput_OpPointsMatrix               ();
      AddInput_Group                        ((int)InputText.Input_EvapCond, "GROUP_OperatingConditions");
      AddInput_Economizer                   ();
      AddInput_SubcMethod                   ();
      AddInput_TempLiquid                   ();
      AddInput_TempLiquidSubc               ();
      AddInput_TempSuction                  ();
      AddInput_TempUsefulSuperheat          ();
      AddInput_AdditionalCooling            ();
      AddInput_TempMaxDischarge             ();
      // A label, not an editable value. It has no ChainUpdate step, and Update_Visibility sets its
      // visibility directly from the refrigerant.
      AddInput_Label                        ((int)InputID.ExternalCooling, "SEL_CoolingMethod_ExternalCooling", true);
      AddInput_ExternalOilCooling           ();

      // Only one of the two inputs is added: the UG_Tordalio user group gets CapacityRegulation,
      // and every other group gets SlidingPowerControl. ChainUpdate_ExternalOilCooling repeats
      // this exact test.
      if (calc.Options.UserGroup == enUserGroup.UG_Tordalio)
      AddInput_CapacityRegulation           ();
      else
      AddInput_SlidingPowerControl          ();

      AddInput_Group                        ((int)InputText.Input_Drive, "GROUP_Drive");
      AddInput_ComprRPM                     ();


      // EventHandler für die Änderung eines Eingabewertes suchen
      InputData.ModePARChanged      += InputData_ModePARChanged;
    }
    #endregion

    #region InputData_ModePARChanged() -------------------------------------------------
    /// <summary>
    /// CalcMethod becomes Points1 only when PAR is on and EER is off; any other combination keeps
    /// the current method. The operating-point matrix is rebuilt in every case, after that
    /// assignment.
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
    /// Full refresh starting at Series in Chained mode; a true reset flag becomes
    /// UIResetMode.Reset.
    /// </summary>
    protected override void InternalUpdateAll(bool reset = false)
    {
      Update_Series(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
    }
    #endregion

    #region int updateFirstCounter = 0; ------------------------------------------------
    /// <summary>
    /// Count of ChainUpdate_First calls nested on this instance.
    /// </summary>
    private int updateFirstCounter = 0;
    #endregion

    #region ChainUpdate_First() --------------------------------------------------------
    /// <summary>
    /// Guard against runaway re-entry. Depths 1 to 9 call Update_Series; a tenth nested call only
    /// writes a log entry. Example: the first call raises the counter to 1 and runs the chain. If
    /// that chain re-enters nine more times, the last of them sees 10 and stops the recursion
    /// there.
    /// </summary>
    protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
    {
      try
      {
        updateFirstCounter++;
        if (updateFirstCounter < 10)
          Update_Series(chain, reset);
        else
          GlobalOptions.WriteLog("UILogicOS::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
        updateFirstCounter--;
        // Floor at zero so the count stays valid.
        if  (updateFirstCounter < 0) updateFirstCounter = 0;
      }
      catch
      {
        // On an exception the decrement was skipped, so the counter is reset to zero before the
        // exception is rethrown unchanged.
        updateFirstCounter = 0;
        throw;
      }
    }
    #endregion

    #region ChainUpdate_Series() -------------------------------------------------------
    protected override void ChainUpdate_Series(UIChainMode chain, UIResetMode reset)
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
    protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
    {
      Update_IncOldTypes(chain, reset);
    }
    #endregion

    #region ChainUpdate_IncOldTypes() --------------------------------------------------
    /// <summary>
    /// IncOldTypes hands on to the circle-compressor list, whose continuation is
    /// ChainUpdate_CircleComprList1.
    /// </summary>
    protected override void ChainUpdate_IncOldTypes(UIChainMode chain, UIResetMode reset)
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
    /// Both matrix paths continue with Economizer, so headline and line updates rejoin the same
    /// chain.
    /// </summary>
    protected override void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset)
    {
      Update_Economizer(chain, reset);
    }
    #endregion

    #region ChainUpdate_OpPointsMatrix_Line() ------------------------------------------
    protected override void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset)
    {
      Update_Economizer(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_Economizer() ---------------------------------------------------
    protected override void ChainUpdate_Economizer(UIChainMode chain, UIResetMode reset)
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
      Update_AdditionalCooling(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_AdditionalCooling() --------------------------------------------
    protected override void ChainUpdate_AdditionalCooling(UIChainMode chain, UIResetMode reset)
    {
      Update_TempMaxDischarge(chain, reset);
    }
    #endregion

    #region ChainUpdate_TempMaxDischarge() ---------------------------------------------
    /// <summary>
    /// The ExternalCooling label sits between these inputs in the form but has no update, so the
    /// chain goes straight to ExternalOilCooling.
    /// </summary>
    protected override void ChainUpdate_TempMaxDischarge(UIChainMode chain, UIResetMode reset)
    {
      Update_ExternalOilCooling(chain, reset);
    }
    #endregion

    #region ChainUpdate_ExternalOilCooling() -------------------------------------------
    protected override void ChainUpdate_ExternalOilCooling(UIChainMode chain, UIResetMode reset)
    {
      // Must match the constructor's user-group test so the chain updates the capacity input that
      // was actually added.
      if (Calculation.Options.UserGroup == enUserGroup.UG_Tordalio)      
      Update_CapacityRegulation(chain, reset);
      else
      Update_SlidingPowerControl(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_CapacityRegulation() -------------------------------------------
    /// <summary>
    /// CapacityRegulation and SlidingPowerControl both continue to ComprRPM, so the chain rejoins
    /// whichever of the two exists.
    /// </summary>
    protected override void ChainUpdate_CapacityRegulation(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprRPM(chain, reset);
    }
    #endregion
    
    #region ChainUpdate_SlidingPowerControl() ------------------------------------------
    protected override void ChainUpdate_SlidingPowerControl(UIChainMode chain, UIResetMode reset)
    {
      Update_ComprRPM(chain, reset);
    }
    #endregion

    #region ChainUpdate_ComprRPM() -----------------------------------------------------
    /// <summary>
    /// ComprRPM is the last input added, so the chain ends with the visibility pass.
    /// </summary>
    protected override void ChainUpdate_ComprRPM(UIChainMode chain, UIResetMode reset)
    {
      Update_Visibility();
    }
    #endregion
    
    #region Update_Visibility() --------------------------------------------------------
    /// <summary>
    /// A null from FindElement skips that element; CapacityRegulation, for one, is only added for
    /// UG_Tordalio users. CalcMethod and SubcMethod show when PAR or EER is set. Economizer, Temp0
    /// and TempCond show only when both flags are clear, and IncOldTypes whenever PAR is clear.
    /// Example: EER on and PAR off shows CalcMethod, SubcMethod and IncOldTypes, and hides
    /// Economizer, Temp0 and TempCond.
    /// </summary>
    private void Update_Visibility()
    {
      // Every block below assigns this before comparing, so the initial false is never used for a
      // decision.
      bool enable = false;
      
      // Regulierung
      InputElement element = FindElement((int)InputID.CapacityRegulation);
      if (element != null)
      {
        // The list is requested only when the element exists, so users without CapacityRegulation
        // never trigger this call.
        enable = Calculation.GetCapacityRegulationList().Visible;
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_CapacityRegulation(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }

      // Berechnungsmethode
      element = FindElement((int)InputID.CalcMethod);
      if (element != null)
      {
        enable = (InputData.ModePAR == true || InputData.ModeEER == true);
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_CalcMethod(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }

      // Economizer
      element = FindElement((int)InputID.Economizer);
      if (element != null)
      {
        enable = (InputData.ModePAR == false && InputData.ModeEER == false);
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_Economizer(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }
      
      // Alte Typen einschließen
      element = FindElement((int)InputID.IncOldTypes);
      if (element != null)
      {
        // Depends on PAR alone; ModeEER has no effect on IncOldTypes.
        enable = (!InputData.ModePAR);
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_IncOldTypes(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }

      // Unterkühlungsmethode
      element = FindElement((int)InputID.SubcMethod);
      if (element != null)
      {
        enable = (InputData.ModePAR == true || InputData.ModeEER == true);
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_SubcMethod(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }
      
      //Gruppe für Kreisprozess-Verdichter
      ShowCircleComprListElements(1);

      // Verdampfungstemperatur
      element = FindElement((int)InputID.Temp0);
      if (element != null)
      {
        enable = (InputData.ModePAR == false && InputData.ModeEER == false);
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_Temp0(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }
      
      // Kondensationstemperatur
      element = FindElement((int)InputID.TempCond);
      if (element != null)
      {
        enable = (InputData.ModePAR == false && InputData.ModeEER == false);
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_TempCond(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }

      // Matrix elements are handled on every pass, after Temp0 and TempCond are settled.
      ShowOpPointsMatrixElements();

      // Flüssigkeitsunterkühlung
      element = FindElement((int)InputID.TempLiquidSubc);
      if (element != null)
      {
        enable = Calculation.GetLiqTempSubcModeList(false).Visible;
        if (element.IsVisible != enable)
        {
          element.IsVisible = enable;
          Update_TempLiquidSubc(UIChainMode.Unchained, UIResetMode.Normal, element);
        }
      }
      // R717 decides the cooling inputs. With it, AdditionalCooling and TempMaxDischarge are
      // hidden and the ExternalCooling label and ExternalOilCooling are shown; any other
      // refrigerant reverses all four.
      bool isRefNH3 = Calculation.Input.Refrigerant == enRef.R717;
      bool visible = !isRefNH3;
      // Unlike the blocks above, these four are assigned on every pass without comparing first and
      // without calling an Update_ method.
      element = FindElement((int)InputID.AdditionalCooling);
      if (element != null)
      {
        element.IsVisible = visible;
      }

      element = FindElement((int)InputID.TempMaxDischarge);
      if (element != null)
      {
        element.IsVisible = visible;
      }
      element = FindElement((int)InputID.ExternalCooling);      
      if (element != null)
      {
        element.IsVisible = isRefNH3;
      }
      element = FindElement((int)InputID.ExternalOilCooling);            
      if (element != null)
      {
        element.IsVisible = isRefNH3;
      }
    }
    #endregion
  }
}
