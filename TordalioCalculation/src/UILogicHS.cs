/*
 * Builds and drives an input page for compressor calculations. The constructor creates the input
 * elements in page order, groups them under headers and subscribes to the PAR mode event. A full
 * refresh starts at the series element and passes control down a fixed chain of ChainUpdate_
 * overrides, each calling the update of the next element in construction order. Power control
 * choices are adjusted along the way. The chain ends in Update_Visibility, which shows or hides
 * elements by the PAR and EER modes. updateFirstCounter limits how deeply a refresh from the first
 * element can re-enter itself.
 */
using System;

namespace Tordalio
{
    public class UILogicHS : UILogicBase
    {
        /// <summary>
        /// Zähler für Rekursion der Update-Methoden
        /// </summary>
        int updateFirstCounter;

        /// <summary>
        /// Konstruktor der Klasse UILogicHS
        /// </summary>
        public UILogicHS(CalculationBase calc)
            : base(calc)
        {
            // Elements are added in page order, and the ChainUpdate_ overrides below follow the
            // same order, so a new element must be added here and linked into the chain.
            AddInput_Series();
            AddInput_Refrigerant();
            AddInput_BaseTemp();
            AddInput_CalcMethod();

            AddInput_Group(4, "GROUP_ComprSelection", true, true);
            AddInput_Capacity();
            AddInput_ComprType();
            AddInput_CircleComprList(1);

            AddInput_Group(8, "GROUP_OperatingPoint", true, true);
            AddInput_Temp0();
            AddInput_TempCond();
            AddInput_OpPointsMatrix();

            AddInput_Group(14, "GROUP_OperatingConditions", true, true);
            AddInput_Economizer();
            AddInput_SubcMethod();
            AddInput_TempLiquid();
            AddInput_TempLiquidSubc();
            AddInput_TempSuction();
            AddInput_TempUsefulSuperheat();
            AddInput_AdditionalCooling();
            AddInput_TempMaxDischarge();

            AddInput_Group(37, "td_capreg", true, true);
            AddInput_PowerControlNone();
            AddInput_PowerControlCR2();
            AddInput_PowerControlVaripack();
            AddInput_PowerControlStepped();

            AddInput_Group(37, "GROUP_PowerSupply", true, true);
            AddInput_PowerFrequence();
            AddInput_MotorVoltage();

            // Switching PAR mode can change the calculation method and the operating point matrix,
            // so both are recalculated in the handler.
            InputData.ModePARChanged += InputData_ModePARChanged;

            // Element 54 is looked up by number and only changed if it exists: its label text is
            // replaced and its first action button is removed.
            InputElement ele = FindElement(54);
            if (ele != null)
            {
                ((InputLabel)ele.Fields[0]).UpdateText("GLOB_LeistRegl", true);
                ele.ActionButton1 = null;
            }
        }

        /// <summary>
        /// Ändert Berechnungsmethode je nach TDBModi_PAR.
        /// </summary>
        /// <param name="sender">Eingabedaten.</param>
        /// <param name="e">Event argument.</param>
        private void InputData_ModePARChanged(object sender, EventArgs e)
        {
            // PAR alone forces the single-point method; when EER is also active the method set
            // elsewhere is kept.
            if (InputData.ModePAR && !InputData.ModeEER)
            {
                InputData.CalcMethod = enCalcMethod.Points1;
            }
            // The matrix is rebuilt on every PAR change, whether or not the method was changed
            // above.
            Calculation.GetOpPointsMatrix(true);
        }

        /// <summary>
        /// Aktualisiert alle Elemente der Eingabeseite
        /// </summary>
        protected override void InternalUpdateAll(bool reset = false)
        {
            // A full refresh starts at the series element, and reset = true is passed down the
            // whole chain as UIResetMode.Reset.
            Update_Series(UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal);
        }

        /// <summary>
        /// Refreshes from the first element with a depth guard. The outermost call raises the
        /// counter to 1 and runs. A tenth nested call raises it to 10, is only logged, and does not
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
                // Each call undoes its own increment; the clamp keeps the counter from going below
                // zero.
                if (--updateFirstCounter < 0)
                {
                    updateFirstCounter = 0;
                }
            }
            catch
            {
                // On an exception the counter is cleared so later refreshes are not blocked, and
                // the exception is rethrown unchanged.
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
            Update_Capacity(chain, reset);
        }

        protected override void ChainUpdate_Capacity(UIChainMode chain, UIResetMode reset)
        {
            Update_ComprType(chain, reset);
        }

        protected override void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset)
        {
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
        /// The headline and the lines of the operating point matrix both continue with the
        /// economizer, so the chain resumes after the matrix whichever part finished it.
        /// </summary>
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
            Update_AdditionalCooling(chain, reset);
        }

        protected override void ChainUpdate_AdditionalCooling(UIChainMode chain, UIResetMode reset)
        {
            Update_TempMaxDischarge(chain, reset);
        }

        protected override void ChainUpdate_TempMaxDischarge(UIChainMode chain, UIResetMode reset)
        {
            Update_PowerControlNone(chain, reset);
        }

        /// <summary>
        /// Keeps the selected power control type among the visible choices before the power control
        /// elements are refreshed.
        /// </summary>
        protected override void ChainUpdate_PowerControlNone(UIChainMode chain, UIResetMode reset)
        {
            // When "None" is not offered and is still selected, CRSteps is chosen if it is
            // visible, with CapReg reset to 100; otherwise CRStepless is chosen.
            if (!Calculation.IsPowerControlTypeVisible(enPowCtrlType.None))
            {
                if (InputData.PowerCtrlType == enPowCtrlType.None)
                {
                    if (Calculation.IsPowerControlTypeVisible(enPowCtrlType.CRSteps))
                    {
                        InputData.PowerCtrlType = enPowCtrlType.CRSteps;
                        InputData.CapReg = (float)100;
                    }
                    else
                    {
                        InputData.PowerCtrlType = enPowCtrlType.CRStepless;
                    }
                }
            }
            else
            {
                // When "None" is offered but the chosen CRSteps is not, the selection falls back
                // to None and CapReg returns to 100.
                if (InputData.PowerCtrlType == enPowCtrlType.CRSteps && InputData.PowerCtrlType == enPowCtrlType.CRSteps)
                {
                    if (!Calculation.IsPowerControlTypeVisible(enPowCtrlType.CRSteps))
                    {
                        InputData.PowerCtrlType = enPowCtrlType.None;
                        InputData.CapReg = (float)100;
                    }
                }
            }
            Update_PowerControlCR2(chain, reset);
        }

        protected override void ChainUpdate_PowerControlCR2(UIChainMode chain, UIResetMode reset)
        {
            Update_PowerControlVaripack(chain, reset);
        }

        protected override void ChainUpdate_PowerControlVaripack(UIChainMode chain, UIResetMode reset)
        {
            Update_PowerControlStepped(chain, reset);
        }

        protected override void ChainUpdate_PowerControlStepped(UIChainMode chain, UIResetMode reset)
        {
            Update_PowerFrequence(chain, reset);
        }

        protected override void ChainUpdate_PowerFrequence(UIChainMode chain, UIResetMode reset)
        {
            Update_MotorVoltage(chain, reset);
        }

        protected override void ChainUpdate_MotorVoltage(UIChainMode chain, UIResetMode reset)
        {
            // The last element in the chain finishes the refresh by updating which elements are
            // visible.
            Update_Visibility();
        }

        /// <summary>
        /// Aktualisiert Sichtbarkeit von Elemente
        /// </summary>
        private void Update_Visibility()
        {
            // Each element is refreshed unchained only when its visibility actually changes, and
            // the element is passed along so that refresh does not continue the chain.
            InputElement IE;
            bool bVal;

            IE = FindElement((int)InputID.CalcMethod);
            // The calculation method and subcooling method elements are shown only in PAR or EER
            // mode. Economizer, Temp0 and TempCond are shown only when neither mode is active.
            bVal = (InputData.ModePAR || InputData.ModeEER);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_CalcMethod(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement((int)InputID.Economizer);
            bVal = (!InputData.ModePAR && !InputData.ModeEER);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_Economizer(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement((int)InputID.SubcMethod);
            bVal = (InputData.ModePAR || InputData.ModeEER);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_SubcMethod(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            ShowCircleComprListElements(1);

            IE = FindElement((int)InputID.Temp0);
            bVal = (!InputData.ModePAR && !InputData.ModeEER);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_Temp0(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            IE = FindElement((int)InputID.TempCond);
            bVal = (!InputData.ModePAR && !InputData.ModeEER);
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_TempCond(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }

            ShowOpPointsMatrixElements();
            IE = FindElement((int)InputID.TempLiquidSubc);
            // Visibility of the subcooled liquid temperature comes from the calculation's mode
            // list rather than from the input modes.
            bVal = Calculation.GetLiqTempSubcModeList(false).Visible;
            if (IE.IsVisible != bVal)
            {
                IE.IsVisible = bVal;
                this.Update_TempLiquidSubc(UIChainMode.Unchained, UIResetMode.Normal, IE);
            }
        }
    }
}
