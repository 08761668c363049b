/*
 * Builds and drives a compressor calculation input page that also offers usage type, compressor
 * kind, older types, ambient temperature, operating mode, capacity regulation and motor frequency.
 * The constructor adds the elements in page order and subscribes to EER mode and usage type
 * changes, which both rebuild the operating point matrix. A full refresh starts at the series
 * element and passes control element by element through the ChainUpdate_ overrides in construction
 * order. The chain ends in Update_Visibility, which shows or hides elements by EER mode. A counter
 * limits nested refreshes from the first element to ten levels.
 */
using System;

namespace Tordalio
{
    public class UILogicLH : UILogicBase
    {
        /// <summary>
        /// Zähler für Rekursion der Update-Methoden
        /// </summary>
        int updateFirstCounter;

        /// <summary>
        /// Konstruktor der Klasse UILogicLH
        /// </summary>
        public UILogicLH(CalculationBase calc)
            : base(calc)
        {
            AddInput_Series();
            AddInput_Refrigerant();
            AddInput_BaseTemp();
            AddInput_CalcMethod();
            AddInput_UsageType();
            AddInput_ComprKind();

            AddInput_Group(4, "GROUP_ComprSelection", true, true);
            AddInput_Capacity();
            AddInput_ComprType();
            AddInput_IncOldTypes();

            AddInput_Group(8, "GROUP_OperatingPoint", true, true);
            AddInput_Temp0();
            AddInput_TempAmbient();
            AddInput_OpPointsMatrix();

            AddInput_Group(14, "GROUP_OperatingConditions", true, true);
            AddInput_TempSuction();
            AddInput_TempUsefulSuperheat();
            AddInput_OpMode();

            // Capacity regulation is added without a group header of its own, after the operating
            // conditions.
            AddInput_CapacityRegulation();

            AddInput_Group(37, "GROUP_PowerSupply", true, true);
            AddInput_PowerFrequence();
            AddInput_MotorVoltage();
            AddInput_Motorfrequence();

            // Both events lead to a rebuilt operating point matrix, because mode and usage type
            // affect its contents.
            InputData.ModeEERChanged += InputData_ModeEERChanged;
            InputData.UsageTypeChanged += InputData_UsageTypeChanged;
        }

        /// <summary>
        /// Ändert Berechnungsmethode der Eingabedaten
        /// </summary>
        /// <param name="sender">Eingabedaten.</param>
        /// <param name="e">Event argument.</param>
        private void InputData_ModeEERChanged(object sender, EventArgs e)
        {
            // EER mode sets the EER method; leaving it always resets the method to one point.
            if (InputData.ModeEER)
            {
                InputData.CalcMethod = enCalcMethod.EER;
            }
            else
            {
                InputData.CalcMethod = enCalcMethod.Points1;
            }
            Calculation.GetOpPointsMatrix(true);
        }

        /// <summary>
        /// Methode wird wenn Verwendung des Verdichters geändert ist aufgerufen.
        /// </summary>
        private void InputData_UsageTypeChanged(object sender, EventArgs e)
        {
            // Only the matrix is rebuilt here; the calculation method stays as it is.
            Calculation.GetOpPointsMatrix(true);
        }

        /// <summary>
        /// Aktualisiert alle Elemente der Eingabeseite
        /// </summary>
        protected override void InternalUpdateAll(bool reset = false)
        {
            // A full refresh starts at the series element, and reset = true is passed down the
            // chain as UIResetMode.Reset.
            Update_Series(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
        }

        /// <summary>
        /// Refreshes from the first element with a depth guard. The outermost call raises the
        /// counter to 1 and runs. A tenth nested call reaches 10, is only logged, and does not
        /// refresh.
        /// </summary>
        protected override void ChainUpdate_First(UIChainMode chain, UIResetMode reset)
        {
            try
            {
                if (++updateFirstCounter < 10)
                {
                    Update_Series(chain, reset);
                }
                else
                {
                    GlobalOptions.WriteLog("UILogicHHK::ChainUpdate_First()", "Rekursive Aufrufe erkannt");
                }
                // Each call undoes its own increment, and the counter is clamped at zero.
                if (--updateFirstCounter < 0)
                {
                    updateFirstCounter = 0;
                }
            }
            catch
            {
                // On an exception the counter is cleared so later refreshes still run, and the
                // exception is rethrown.
                updateFirstCounter = 0;
                throw;
            }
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
            Update_UsageType(chain, reset);
        }

        protected override void ChainUpdate_UsageType(UIChainMode chain, UIResetMode reset)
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
            Update_IncOldTypes(chain, reset);
        }

        protected override void ChainUpdate_IncOldTypes(UIChainMode chain, UIResetMode reset)
        {
            Update_Temp0(chain, reset);
        }

        protected override void ChainUpdate_Temp0(UIChainMode chain, UIResetMode reset)
        {
            Update_TempAmbient(chain, reset);
        }

        protected override void ChainUpdate_TempAmbient(UIChainMode chain, UIResetMode reset)
        {
            Update_OpPointsMatrix(chain, reset);
        }

        /// <summary>
        /// The matrix headline and matrix lines both continue with the suction temperature.
        /// </summary>
        protected override void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset)
        {
            Update_TempSuction(chain, reset);
        }

        protected override void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset)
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
            // Motor frequency is the last element, so the chain finishes by updating which
            // elements are visible.
            Update_Visibility();
        }

        /// <summary>
        /// Aktualisiert Sichtbarkeit von Elemente
        /// </summary>
        private void Update_Visibility()
        {
            // An element is refreshed unchained, with the element itself passed in, only when its
            // visibility changes.
            InputElement IE;
            bool bVal;

            IE = FindElement((int)InputID.CapacityRegulation);
            // Visibility of capacity regulation comes from the calculation's regulation list, not
            // from the input mode.
            bVal = Calculation.GetCapacityRegulationList().Visible;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_CapacityRegulation(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement((int)InputID.CalcMethod);
            // The calculation method and usage type are shown only in EER mode. Temp0 and ambient
            // temperature are shown only outside it.
            bVal = InputData.ModeEER;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_CalcMethod(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement((int)InputID.UsageType);
            bVal = InputData.ModeEER;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_UsageType(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement((int)InputID.Temp0);
            bVal = !InputData.ModeEER;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_Temp0(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement((int)InputID.TempAmbient);
            bVal = !InputData.ModeEER;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_TempAmbient(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            ShowOpPointsMatrixElements();
        }
    }
}
