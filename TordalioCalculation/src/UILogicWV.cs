/*
 * Registers the input rows of one calculation view and chains their updates in a fixed order from
 * series down to fouling. The constructor adds the inputs in display order under three groups.
 * Each ChainUpdate_ override passes the chain and reset modes to the next Update_ call, and the
 * chain ends in Update_Visibility. ChainUpdate_First guards its entry into the chain with a
 * counter of active calls.
 */
namespace Tordalio
{
    public class UILogicWV : UILogicBase
    {
        /// <summary>
        /// Counts how many ChainUpdate_First calls are currently active. Entry into the series
        /// update is refused from the tenth nested level on.
        /// </summary>
        int updateFirstCounter = 0; // Zähler der Rekursion
        public UILogicWV(CalculationBase calc) : base(calc)
        {
            AddInput_Series();
            AddInput_Refrigerant();
            AddInput_CoolingMedium();
            AddInput_WaterConc();

            // Each group is added between inputs, so its heading comes before the inputs added
            // after it.
            AddInput_Group((int)InputText.Input_ComprSelection, "GROUP_CondSelection");
            AddInput_Capacity();
            AddInput_ComprType();
            AddInput_PassCount();

            AddInput_Group((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint");
            AddInput_CondTempCap();
            AddInput_WaterInTemp();
            AddInput_WaterOutTempVol();
            
            AddInput_Group((int)InputText.Input_EvapCond, "GROUP_OperatingConditions");
            AddInput_TempLiquid();
            AddInput_Fouling();
        }

        protected override void InternalUpdateAll(bool reset = false)
        {
            // Starts the chain at the series step. reset true maps to UIResetMode.Reset, false to
            // Normal.
            Update_Series(UIChainMode.Chained, (reset ? UIResetMode.Reset : UIResetMode.Normal));
        }


        protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
        {
            try
            {
                // Incremented before the check: the first call sees 1, and a call that would see
                // 10 only logs. At most nine nested calls therefore reach Update_Series.
                if (++updateFirstCounter < 10)
                    Update_Series(chain, reset);
                else
                    GlobalOptions.WriteLog("UILogicWV::ChainUpdate_First()", "Rekursive Aufrufe erkannt");

                // Decremented after each call, whether it updated or only logged, and never
                // allowed below zero.
                if (--updateFirstCounter < 0)
                    updateFirstCounter = 0;
            }
            catch
            {
                // Any exception resets the counter to zero before being rethrown, so the next
                // update starts fresh.
                updateFirstCounter = 0;
                throw;
            }
        }


        protected override void ChainUpdate_Series(UIChainMode chain, UIResetMode reset)
        {
            Update_Refrigerants(chain, reset);
        }


        // Kältemittel...

        protected override void ChainUpdate_Refrigerants(UIChainMode chain, UIResetMode reset)
        {
            // After the refrigerant step, the chain moves on to the cooling medium.
            Update_CoolingMedium(chain, reset);
        }


        // Kühlmedium...

        protected override void ChainUpdate_CoolingMedium(UIChainMode chain, UIResetMode reset)
        {
            Update_WaterConc(chain, reset);
        }


        // Medium Wasser Konzentration...

        protected override void ChainUpdate_WaterConc(UIChainMode chain, UIResetMode reset)
        {
            // After the water concentration step comes the capacity, which opens the compressor
            // selection group.
            Update_Capacity(chain, reset);
        }


        // Kühlleistung...

        protected override void ChainUpdate_Capacity(UIChainMode chain, UIResetMode reset)
        {
            Update_ComprType(chain, reset);
        }


        // Verdichter...

        protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
        {
            // After the compressor type comes the pass count, the last input of the selection
            // group.
            Update_PassCount(chain, reset);
        }


        // Verdichterleistung...

        protected override void ChainUpdate_PassCount(UIChainMode chain, UIResetMode reset)
        {
            Update_CondTempCap(chain, reset);
        }


        // Kondensiertemperatur...

        protected override void ChainUpdate_CondTempCap(UIChainMode chain, UIResetMode reset)
        {
            Update_WaterInTemp(chain, reset);
        }


        // Wasser Eingang Temperatur...

        protected override void ChainUpdate_WaterInTemp(UIChainMode chain, UIResetMode reset)
        {
            Update_WaterOutTempVol(chain, reset);
        }


        // Wasser Austritt Temperatur...

        protected override void ChainUpdate_WaterOutTempVol(UIChainMode chain, UIResetMode reset)
        {
            // After the outlet water temperature comes the liquid line temperature from the
            // operating conditions group.
            Update_TempLiquid(chain, reset);
        }


        // Temperatur der Flüssigkeitsleitung...

        protected override void ChainUpdate_TempLiquid(UIChainMode chain, UIResetMode reset)
        {
            Update_Fouling(chain, reset);
        }


        /// <summary>
        /// Fouling / ISO 4809 aktiv
        /// </summary>
        protected override void ChainUpdate_Fouling(UIChainMode chain, UIResetMode reset)
        {
            // Last link of the chain: after fouling, control goes to Update_Visibility instead of
            // another input.
            Update_Visibility();
        }

        /// <summary>
        /// Called once at the end of every chained pass, after the fouling step.
        /// </summary>
        private void Update_Visibility()
        {

        }

    }
}
