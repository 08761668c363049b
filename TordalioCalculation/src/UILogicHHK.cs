/*
 * Builds the input panel for one module and links the rows into one fixed update chain. The
 * constructor adds the rows in panel order and subscribes to the input data's ModePAR change. A
 * full update or a field change starts the chain at Update_Method. Each ChainUpdate_ override then
 * calls the next row's Update_, through the operating point, conditions, drive and power supply
 * rows. The chain ends in Update_Visibility, which shows or hides rows from the current modes and
 * lists and refills only those whose visibility changed.
 */
using System;

namespace Tordalio
{
    public class UILogicHHK : UILogicBase
    {
        /// <summary>
        /// Zähler für Rekursion der Update-Methoden
        /// </summary>
        int updateFirstCounter;

        /// <summary>
        /// Konstruktor der Klasse UILogicHHK (halbhermetische Hubkolbenverdichter)
        /// </summary>
        public UILogicHHK(CalculationBase calc)
            : base(calc)
        {
            // Rows are added in the order they appear on the panel. The update order is set by the
            // ChainUpdate_ overrides below, not by this list.
            AddInput_Method();
            AddInput_Series();
            AddInput_Refrigerant();
            AddInput_BaseTemp();
            AddInput_CalcMethod();
            AddInput_ComprKind();

            // The group ids come from InputText, whose values are the same numbers as
            // InputID.Group1..Group5. So a header can also be found by its InputID.
            AddInput_Group((int)InputText.Input_ComprSelection, "GROUP_ComprSelection", true, true);
            AddInput_Capacity();
            AddInput_ComprType();
            // Only circle 1 gets a compressor list. The chain leaves it through
            // ChainUpdate_CircleComprList1.
            AddInput_CircleComprList(1);

            AddInput_Group((int)InputText.Input_ConditionPoint, "GROUP_OperatingPoint", true, true);
            AddInput_Temp0();
            AddInput_TempCond();
            AddInput_OpPointsMatrix();

            AddInput_Group((int)InputText.Input_EvapCond, "GROUP_OperatingConditions", true, true);
            AddInput_SubcMethod();
            AddInput_TempLiquid();
            AddInput_TempLiquidSubc();
            AddInput_TempSuction();
            AddInput_TempUsefulSuperheat();
            AddInput_OpMode();
            AddInput_CapacityRegulation();
            AddInput_ExpandedLimits();

            AddInput_Group((int)InputText.Input_Drive, "td_capreg", true, true);
            AddInput_PowerControlNone();
            AddInput_PowerControlCR2();
            AddInput_PowerControlStepped();
            AddInput_PowerControlVaripack();

            AddInput_Group((int)InputText.Input_PowerSupply, "GROUP_PowerSupply", true, true);
            AddInput_PowerFrequence();
            AddInput_MotorVoltage();
            AddInput_Motorfrequence();

            // From here on, a change of ModePAR in the input data also changes the calculation
            // method and rebuilds the operating point matrix.
            InputData.ModePARChanged += InputData_ModePARChanged;
        }

        /// <summary>
        /// Ändert Berechnungsmethode je nach TDBModi_PAR.
        /// </summary>
        private void InputData_ModePARChanged(object sender, EventArgs e)
        {
            // With PAR mode on and EER mode off, the method is forced to Points1. The matrix is
            // rebuilt in every case, including when PAR is switched off.
            if (InputData.ModePAR && !InputData.ModeEER)
            {
                InputData.CalcMethod = enCalcMethod.Points1;
            }
            Calculation.GetOpPointsMatrix(true);
        }

        /// <summary>
        /// Frequenzumrichter der Hubkolbenverdichter: VSD
        /// </summary>
        protected override enPowCtrlType PowerControlType(InputID row)
        {
            // Only the Varipack row differs from the base mapping: it selects VSD8bar instead of
            // FIInternal. Update_Visibility compares PowerCtrlType with this value to decide
            // whether the motor frequency row is shown.
            return row == InputID.PowerControlVaripack ? enPowCtrlType.VSD8bar : base.PowerControlType(row);
        }

        /// <summary>
        /// Aktualisiert alle Elemente der Eingabeseite
        /// </summary>
        protected override void InternalUpdateAll(bool reset = false)
        {
            // The base version fills each registered row on its own. Here the whole chain runs
            // Chained from the method row instead, so rows fill in chain order and finish with the
            // visibility pass. With reset true, Reset is passed to every step.
            Update_Method(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
        }

        /// <summary>
        /// A ChainUpdate_ that this class does not override falls back to the base and restarts the
        /// chain here, so the chain can re-enter itself.
        /// </summary>
        protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
        {
            try
            {
                // Nested restarts run up to nine levels deep. The tenth nested call takes the
                // counter from 9 to 10, only writes the log entry and returns without updating.
                if (++updateFirstCounter < 10)
                {
                    Update_Method(chain, reset);
                }
                else
                {
                    GlobalOptions.WriteLog("UILogicHHK::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
                }
                // The counter is lowered again on the normal path. It is clamped so it never drops
                // below zero.
                if (--updateFirstCounter < 0)
                {
                    updateFirstCounter = 0;
                }
            }
            catch
            {
                // On an exception the counter is set to zero rather than lowered by one. This also
                // clears the count of the outer levels before the exception is rethrown.
                updateFirstCounter = 0;
                throw;
            }
        }

        protected override void ChainUpdate_Method(UIChainMode chain, UIResetMode reset)
        {
            Update_Series(chain, reset);
        }

        protected override void ChainUpdate_Series(UIChainMode chain, UIResetMode reset)
        {
            Update_Refrigerants(chain, reset);
        }

        protected override void ChainUpdate_Refrigerants(UIChainMode chain, UIResetMode reset)
        {
            Update_BaseTemp(chain, reset);
        }

        protected override void ChainUpdate_BaseTemp(UIChainMode chain, UIResetMode reset)
        {
            Update_CalcMethod(chain, reset);
        }

        protected override void ChainUpdate_CalcMethod(UIChainMode chain, UIResetMode reset)
        {
            Update_ComprKind(chain, reset);
        }

        protected override void ChainUpdate_ComprKind(UIChainMode chain, UIResetMode reset)
        {
            Update_Capacity(chain, reset);
        }

        protected override void ChainUpdate_Capacity(UIChainMode chain, UIResetMode reset)
        {
            Update_ComprType(chain, reset);
        }

        protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
        {
            // The list is updated for the module's single circle. The chain goes on from
            // ChainUpdate_CircleComprList1.
            Update_CircleComprList(chain, reset);
        }

        protected override void ChainUpdate_CircleComprList1(UIChainMode chain, UIResetMode reset)
        {
            Update_Temp0(chain, reset);
        }

        protected override void ChainUpdate_Temp0(UIChainMode chain, UIResetMode reset)
        {
            Update_TempCond(chain, reset);
        }

        protected override void ChainUpdate_TempCond(UIChainMode chain, UIResetMode reset)
        {
            Update_OpPointsMatrix(chain, reset);
        }

        /// <summary>
        /// The header and every line of the operating point matrix both continue at SubcMethod.
        /// Whichever matrix row ends its update, the chain moves on to the conditions group.
        /// </summary>
        protected override void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset)
        {
            Update_SubcMethod(chain, reset);
        }

        protected override void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset)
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
            Update_OpMode(chain, reset);
        }

        protected override void ChainUpdate_OpMode(UIChainMode chain, UIResetMode reset)
        {
            Update_CapacityRegulation(chain, reset);
        }

        protected override void ChainUpdate_CapacityRegulation(UIChainMode chain, UIResetMode reset)
        {
            Update_ExpandedLimits(chain, reset);
        }

        protected override void ChainUpdate_ExpandedLimits(UIChainMode chain, UIResetMode reset)
        {
            Update_PowerControlNone(chain, reset);
        }

        protected override void ChainUpdate_PowerControlNone(UIChainMode chain, UIResetMode reset)
        {
            Update_PowerControlCR2(chain, reset);
        }

        protected override void ChainUpdate_PowerControlCR2(UIChainMode chain, UIResetMode reset)
        {
            Update_PowerControlStepped(chain, reset);
        }

        protected override void ChainUpdate_PowerControlStepped(UIChainMode chain, UIResetMode reset)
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

        protected override void ChainUpdate_MotorVoltage(UIChainMode chain, UIResetMode reset)
        {
            Update_MotorFrequence(chain, reset);
        }

        protected override void ChainUpdate_MotorFrequence(UIChainMode chain, UIResetMode reset)
        {
            // The last row hands over to the visibility pass instead of another Update_. So every
            // chained pass ends by checking which rows are shown.
            Update_Visibility();
        }

        /// <summary>
        /// Aktualisiert Sichtbarkeit von Elemente
        /// </summary>
        private void Update_Visibility()
        {
            InputElement IE;
            bool bVal;

            // Each row whose visibility flips is refilled Unchained, so a row that appears shows
            // current data without starting the chain again.
            IE = FindElement(InputID.CalcMethod);
            // The calculation method row is shown only in PAR or EER mode. Temp0 and TempCond use
            // the opposite condition and are shown only when neither mode is on.
            bVal = (InputData.ModePAR || InputData.ModeEER);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_CalcMethod(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            ShowCircleComprListElements(1);

            IE = FindElement(InputID.Temp0);
            bVal = (!InputData.ModePAR && !InputData.ModeEER);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_Temp0(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            // The same flag as Temp0 is used, so the evaporating and condensing temperature rows
            // are always shown or hidden together.
            IE = FindElement(InputID.TempCond);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_TempCond(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            ShowOpPointsMatrixElements();

            IE = FindElement(InputID.TempLiquidSubc);
            // Visibility here follows the Visible flag of the list the calculation returns, not a
            // mode of the input data.
            bVal = Calculation.GetLiqTempSubcModeList(false).Visible;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_TempLiquidSubc(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement(InputID.CapacityRegulation);
            bVal = Calculation.GetCapacityRegulationList().Visible;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_CapacityRegulation(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            // These two rows only get their visibility set and are not refilled when it changes.
            IE = FindElement(InputID.ExpandedLimits);
            IE.IsVisible = Calculation.GetExpandedLimitsCheck(false).Visible;

            IE = FindElement(InputID.MotorFrequence);
            // For this module the condition is true only while PowerCtrlType is VSD8bar.
            IE.IsVisible = (InputData.PowerCtrlType == PowerControlType(InputID.PowerControlVaripack));
        }
    }
}
