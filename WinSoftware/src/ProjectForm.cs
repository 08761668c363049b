/*
 * Connects the input panel's events and the calculate command to the current calculation held by
 * calcMan. Info and play buttons turn an element's button action into a help key, link or video
 * reference, then show the result in a modal InfoForm or hand it to Process.Start. Each logic
 * change goes through InputDataChanged, which clears the output and refreshes either the table
 * view or the result tabs. DoCalculation runs the calculation under the lockCalc flag and then
 * updates results, the accessory controls and the tabs. UpdateTabPages rebuilds the detail tabs
 * only when the set of used compressor keys differs from differentCompressors, which
 * FillCompressorComboBox later reads to fill combo boxes.
 */
namespace WinSoftware {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Linq;
    using GalreVel;
    using Tordalio;
    using Tordalio.Accessories;
    using BelraNex;

    public partial class ProjectForm : Form {
        #region InputData / UI and Info Button handling
        /// <summary>
        /// Only ActionButton1 is read. Its action, and for some actions the module or calculation
        /// mode, selects a help key. Any action or module that matches no case leaves html null, so
        /// no dialog opens.
        /// </summary>
        void InputData_InfoButton(object sender, InputEventData e) {
            if (e.Element.ActionButton1 != null) {
                string html = null;
                switch (e.Element.ActionButton1.ButtonAction) {
                    case UILogicButtonAction.CoolingData: {
                            // Only the HS, CS and OS modules yield a cooling key. Any other
                            // inherited module leaves html null.
                            if (calcMan.CurrentCalculation.InheritedModule == enModulID.HS)
                                html = "info_AddCool_HS";
                            else if (calcMan.CurrentCalculation.InheritedModule == enModulID.CS)
                                html = "info_AddCool_CS";
                            else if (calcMan.CurrentCalculation.InheritedModule == enModulID.OS)
                                html = "info_AddCool_OS";
                            break;
                        }
                    case UILogicButtonAction.PerformanceRate: {
                            html = "info_CalcMethod_PAR";
                            // The checks run in order, so the last match wins. PAR is the default,
                            // ModeEER replaces it, and SEPR overrides both. With ModeEER set and
                            // CalcMethod SEPR the result is "info_CalcMethod_SEPR".
                            if (calcMan.CurrentCalculation.Input.ModeEER)
                                html = "info_CalcMethod_EER";
                            if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.SEPR)
                                html = "info_CalcMethod_SEPR";
                            break;
                        }
                    case UILogicButtonAction.OperationalEnvelopes: {
                            // Uses the same PAR, then EER, then SEPR order of precedence as the
                            // calculation-method case above.
                            html = "info_OpPointMatrix_PAR";
                            if (calcMan.CurrentCalculation.Input.ModeEER)
                                html = "info_OpPointMatrix_EER";
                            if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.SEPR)
                                html = "info_OpPointMatrix_SEPR";
                            break;
                        }
                    case UILogicButtonAction.UsefSuperh: {
                            html = "info_UsefSuperh";
                            break;
                        }
                    case UILogicButtonAction.ECOData: {
                            // OS and TORNEVAN share one key. Modules with no case here, for
                            // example CO2, show nothing.
                            switch (calcMan.CurrentCalculation.InheritedModule) {
                                case enModulID.HS:
                                    html = "info_ECO_HS";
                                    break;
                                case enModulID.CS:
                                    html = "info_ECO_CS";
                                    break;
                                case enModulID.OS:
                                case enModulID.TORNEVAN:
                                    html = "info_ECO_OS";
                                    break;
                                case enModulID.ESC:
                                    html = "info_ECO_ESC";
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                    case UILogicButtonAction.UsefSubcool: {
                            html = "info_DTVerfl";
                            break;
                        }
                    case UILogicButtonAction.TordalioImprintPage: {
                            html = "https://www.compressor-vendor.example/shared_media/html/km-info_software/";
                            break;
                        }
                    case UILogicButtonAction.OpenRefrigerantInfo: {
                            // Only ESC and TORNEVAN give a key. Since they are different modules,
                            // at most one of the two assignments runs.
                            if (calcMan.CurrentCalculation.InheritedModule == enModulID.ESC)
                                html = "info_ORBITRefrigerants";
                            if (calcMan.CurrentCalculation.InheritedModule == enModulID.TORNEVAN)
                                html = "info_TORNEVANModels";
                            break;
                        }
                    case UILogicButtonAction.VaripackHelpButton: {
                            html = "info_VARIPACK ";
                            break;
                        }
                    case UILogicButtonAction.CompressorCapacityIndex: {
                            html = "info_CRII";
                            break;
                        }
                    case UILogicButtonAction.ReliabilityIndicator: {
                            html = "info_RI";
                            break;
                        }
                    case UILogicButtonAction.OrbitFamilyInfo: {
                            html = "info_ORBITfamily";
                            break;
                        }
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(html)) {

                    InfoForm frInfo;
                    if (html.StartsWith("https://")) {
                        frInfo = new InfoForm(html, true);
                    }
                    else {
                        var text = calcMan.CurrentCalculation.GetHelpInfoText(html);
                        text = UpdateHtmlImagePaths(text);
                        frInfo = new InfoForm(text, false);
                    }
                    // ShowDialog blocks the handler until the info window closes.
                    frInfo.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Only the Youtube action on ActionButton2 is handled. The cast assumes that button is an
        /// InputField, and the string form of its Value is the key passed to GetTutorialVideoHtml.
        /// </summary>
        void InputData_PlayButton(object sender, InputEventData e) {
            if (e.Element.ActionButton2 != null) {
                if (e.Element.ActionButton2.ButtonAction == UILogicButtonAction.Youtube) {
                    var videoUrl = calcMan.CurrentCalculation.GetTutorialVideoHtml(((InputField)e.Element.ActionButton2).Value.ToString());
                    if (!string.IsNullOrWhiteSpace(videoUrl)) {
                        // A result that starts with http: or https: is passed to Process.Start.
                        // Any other non-blank result is treated as HTML: its image paths are
                        // rewritten and it is shown in a modal InfoForm.
                        if (videoUrl.StartsWith("http:") || videoUrl.StartsWith("https:")) {
                            Process.Start(videoUrl);
                        }
                        else {
                            videoUrl = UpdateHtmlImagePaths(videoUrl);
                            InfoForm frInfo = new InfoForm(videoUrl, false);
                            frInfo.ShowDialog();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// InputDataChanged runs first because, outside table view, it resets the hint to colorGood
        /// with empty text. The unit check that follows would otherwise be overwritten. ESEER needs
        /// SI units and IPLV needs IP units. DoCalculation applies the same rule and refuses to
        /// calculate.
        /// </summary>
        void CurrentUILogic_LogicChangeEvent(object sender, LogicChangeData e) {
            InputDataChanged(true);
            if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.ESEER
                && MyUser.Options.UnitSystem != enUnitSystem.SI) {
                labelResultHint.Text = MyUser.GetToken("PAR_ChangeToSI");
                panelResultHint.BackColor = colorError;
            }
            else if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.IPLV
                && MyUser.Options.UnitSystem != enUnitSystem.IP) {
                labelResultHint.Text = MyUser.GetToken("PAR_ChangeToIP");
                panelResultHint.BackColor = colorError;
            }
        }

        /// <summary>
        /// With refresh true, every control in panelLeft that implements IUIControl reloads its
        /// data before the output is cleared. Controls that do not implement it are skipped.
        /// </summary>
        void InputDataChanged(bool refresh) {
            if (refresh) {
                foreach (Control c in panelLeft.Controls) {
                    if (c is IUIControl)
                        ((IUIControl)c).RefreshData();
                }
            }

            // Clearing the output and updating the menu and toolbar ensures that no result from
            // the previous inputs stays on screen.
            calcMan.CurrentCalculation.Output.Clear();
            UpdateMenuAndToolbar();

            // Outside table view, the result grid and hint are reset and visible tabs are forced
            // to refresh. In table view, lockCalc is held around UpdateTableView, so any
            // DoCalculation triggered during that update returns at once.
            if (calcMan.CurrentCalculation.Input.CurrTabView != enTabView.TAB) {
                dataGridViewResult.Rows.Clear();
                panelResultHint.BackColor = colorGood;
                labelResultHint.Text = "";
                UpdateTabPages(TabUpdateMode.ForceIfVisible);
                UpdateInfoPanel();
            }
            else {
                lockCalc = true;
                UpdateTableView();
                lockCalc = false;
            }
        }



        #endregion

        #region Calc / UI handling
        /// <summary>
        /// Calculates once. If AutomRecalcWithTypeSelection then returns true, the chosen types are
        /// written back into the input, field 0 of a found element is set to true, and the
        /// calculation runs a second time.
        /// </summary>
        private void menuItemProjectCalculate_Click(object sender, System.EventArgs e) {
            DoCalculation();
            if (calcMan.CurrentCalculation.AutomRecalcWithTypeSelection()) {
                if (calcMan.CurrentCalculation.Input.ModulID == enModulID.CO2) {
                    InputElement clf = calcMan.CurrentCalculation.UILogic.FindElement(69);
                    if (clf != null) {
                        // Rows 0 to 2 hold compressor types for circuits 1 to 3, indexed by
                        // ComprNo - 1, and row 3 holds ejector types. A result with CircleNo 2 and
                        // ComprNo 3 fills typeArrayCl[1, 2]. ComprNo must lie between 1 and 10 to
                        // fit the columns. Results for other circuits are ignored, and slots with
                        // no result stay null.
                        string[,] typeArrayCl = new string[4, 10];

                        foreach (OpPointResult side in calcMan.CurrentCalculation.Output.CalcResList) {
                            if (side.CircleNo == 1 && side.ComprNo > 0) {
                                typeArrayCl[0, side.ComprNo - 1] = side.ComprTypeInt;
                                // Only compressor 1 of a circuit with a positive FCFrequence
                                // stores its frequency, at index CircleNo - 1 of FCMotorFrequAry.
                                // The array is read, changed and assigned back through the
                                // property.
                                if (side.ComprNo == 1 && side.FCFrequence > 0) {
                                    var arr = calcMan.CurrentCalculation.Input.FCMotorFrequAry;
                                    arr[0] = side.FCFrequence;
                                    calcMan.CurrentCalculation.Input.FCMotorFrequAry = arr;
                                }
                            }
                            if (side.CircleNo == 2 && side.ComprNo > 0) {
                                typeArrayCl[1, side.ComprNo - 1] = side.ComprTypeInt;
                                if (side.ComprNo == 1 && side.FCFrequence > 0) {
                                    var arr = calcMan.CurrentCalculation.Input.FCMotorFrequAry;
                                    arr[1] = side.FCFrequence;
                                    calcMan.CurrentCalculation.Input.FCMotorFrequAry = arr;
                                }
                            }
                            if (side.CircleNo == 3 && side.ComprNo > 0) {
                                typeArrayCl[2, side.ComprNo - 1] = side.ComprTypeInt;
                                if (side.ComprNo == 1 && side.FCFrequence > 0) {
                                    var arr = calcMan.CurrentCalculation.Input.FCMotorFrequAry;
                                    arr[2] = side.FCFrequence;
                                    calcMan.CurrentCalculation.Input.FCMotorFrequAry = arr;
                                }
                            }
                        }
                        // Row 3 takes ejector types for the first NE columns when the ejector is
                        // enabled and the booster design result carries ejector data. Otherwise it
                        // keeps the current ComprTypeArray values. With NE = 2, columns 0 and 1
                        // come from EjectorData and columns 2 to 9 are kept.
                        var origTypeArray = calcMan.CurrentCalculation.Input.ComprTypeArray;
                        for (int i = 0; i < 10; i++) {
                            if (calcMan.CurrentCalculation.Input.CO2EjectorEnabled
                                && calcMan.CurrentCalculation.Output.Co2BoosterDesignRes != null
                                && calcMan.CurrentCalculation.Output.Co2BoosterDesignRes.o_EjectorData != null
                                && i < calcMan.CurrentCalculation.Output.Co2BoosterDesignRes.o_EjectorData.NE) {
                                typeArrayCl[3, i] = calcMan.CurrentCalculation.Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[i].Typ;
                            }
                            else {
                                typeArrayCl[3, i] = origTypeArray[3, i];
                            }
                        }
                        // The whole array is replaced, so in rows 0 to 2 only positions filled
                        // from results keep a type.
                        calcMan.CurrentCalculation.Input.ComprTypeArray = typeArrayCl;
                        clf.SetField(0, true);
                        DoCalculation();
                    }
                }
                else {
                    InputElement clf = calcMan.CurrentCalculation.UILogic.FindElement(6);
                    if (clf != null) {
                        clf.SetField(0, true);
                        DoCalculation();
                    }
                }
            }              
            // Runs whether or not a recalculation happened, copying CapReg into
            // LimitTrigger_CapReg. Focus then moves to the toolbar.
            calcMan.CurrentCalculation.Input.LimitTrigger_CapReg = calcMan.CurrentCalculation.Input.CapReg;
            toolStrip1.Focus();
        }

        /// <summary>
        /// Does nothing while lockCalc is set or UI validation has failed. The finally block
        /// restores the cursor and clears lockCalc even when a branch returns early or the
        /// calculation throws.
        /// </summary>
        void DoCalculation() {
            if (!lockCalc && !calcMan.CurrentCalculation.UILogic.ValidationFailed) {
                try {
                    lockCalc = true;
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // In ACC mode, only the CS module with a WaterCooledCondenser accessory is
                    // calculated, through accessoryList, and then the result tab is shown. Every
                    // other ACC case only toggles the cursor.
                    if (calcMan.CurrentCalculation.Input.ModeACC) {
                        if ((calcMan.CurrentCalculation.Input.ModulID == enModulID.CS)
                            && (calcMan.CurrentCalculation.GetAccessoryType<WaterCooledCondenser>(false) != null)) {
                            accessoryList.DoCalculation();
                            tabControl1.SelectedTab = tabPageResult;
                            return;
                        }
                    }
                    else {
                        // With a unit mismatch, no calculation runs. The fatal error number and
                        // the localized text are set on the output and also placed in the first
                        // per-operating-point slot. That slot is overwritten if it exists and
                        // added if the list is empty.
                        if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.ESEER
                            && MyUser.Options.UnitSystem != enUnitSystem.SI) {
                            calcMan.CurrentCalculation.Output.FatalErrorNr = -999000;
                            calcMan.CurrentCalculation.Output.FatalErrorTxt = MyUser.GetToken("PAR_ChangeToSI");
                            if (calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint.Count > 0) {
                                calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint[0] = calcMan.CurrentCalculation.Output.FatalErrorNr;
                                calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint[0] = calcMan.CurrentCalculation.Output.FatalErrorTxt;
                            }
                            else {
                                calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint.Add(calcMan.CurrentCalculation.Output.FatalErrorNr);
                                calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint.Add(calcMan.CurrentCalculation.Output.FatalErrorTxt);
                            }
                            tabControl1.SelectedTab = tabPageResult;
                            UpdateResultTab();
                        }
                        else if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.IPLV
                            && MyUser.Options.UnitSystem != enUnitSystem.IP) {
                            calcMan.CurrentCalculation.Output.FatalErrorNr = -999000;
                            calcMan.CurrentCalculation.Output.FatalErrorTxt = MyUser.GetToken("PAR_ChangeToIP");
                            if (calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint.Count > 0) {
                                calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint[0] = calcMan.CurrentCalculation.Output.FatalErrorNr;
                                calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint[0] = calcMan.CurrentCalculation.Output.FatalErrorTxt;
                            }
                            else {
                                calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint.Add(calcMan.CurrentCalculation.Output.FatalErrorNr);
                                calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint.Add(calcMan.CurrentCalculation.Output.FatalErrorTxt);
                            }
                            tabControl1.SelectedTab = tabPageResult;
                            UpdateResultTab();
                        }
                        else {
                            // The normal path refreshes the table view in table mode. Otherwise it
                            // selects the result tab and refreshes it and the info panel.
                            calcMan.CurrentCalculation.Calculate();
                            if (calcMan.CurrentCalculation.Input.CurrTabView == enTabView.TAB)
                                UpdateTableView();
                            else {
                                tabControl1.SelectedTab = tabPageResult;
                                UpdateResultTab();
                                UpdateInfoPanel();
                            }

                            // The toolbar button, the second button and the menu item share one
                            // enabled state, taken from GetIconEnabledStatus for
                            // enIcon.Accessories.
                            toolBarButtonAccessories.Enabled = this.toolBarButtonAccIQ.Enabled = this.menuItemViewAccessories.Enabled = calcMan.CurrentCalculation.GetIconEnabledStatus(enIcon.Accessories, MyUser);
                            // Normal mode rebuilds the detail tabs only if the set of used
                            // compressors changed.
                            UpdateTabPages(TabUpdateMode.Normal);
                        }
                    }
                }
                finally {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    lockCalc = false;
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// When GetListOfUsedProducts returns nothing and the Flags_PreselCapa input flag is set,
        /// the output's DiffComprTypes is used instead.
        /// </summary>
        private void UpdateTabPages(TabUpdateMode updateMode = TabUpdateMode.Normal) {
            SortedDictionary<string, string> normalDifferentCompressors = calcMan.CurrentCalculation.GetListOfUsedProducts();
            if (normalDifferentCompressors.Count == 0 && calcMan.CurrentCalculation.Output != null && calcMan.CurrentCalculation.Input.Flags_PreselCapa) {
                normalDifferentCompressors = calcMan.CurrentCalculation.Output.DiffComprTypes;
            }

            bool compressorChange = false;
            // Only keys are compared. A change means the counts differ or a new key is missing
            // from differentCompressors; changed values alone do not count. For example, {A, B}
            // against {A, C} has equal counts, but C is missing, so it is a change.
            if (normalDifferentCompressors.Count == differentCompressors.Count) {
                foreach (KeyValuePair<string, string> pair in normalDifferentCompressors) {
                    if (!differentCompressors.ContainsKey(pair.Key)) {
                        compressorChange = true;
                        break;
                    }
                }
            }
            else {
                compressorChange = true;
            }

            // On a change, or in any mode other than Normal, the new set is stored before the six
            // detail tabs update, since those updates and FillCompressorComboBox read
            // differentCompressors. The result tab refreshes only in non-Normal modes. With no
            // change in Normal mode, TORNEVAN still refreshes its limits tab.
            if (compressorChange || updateMode != TabUpdateMode.Normal) {
                differentCompressors = normalDifferentCompressors;
                UpdateLimitsTab(updateMode);
                UpdateTechDataTab(updateMode);
                UpdateDimensionTab(updateMode);
                UpdateInfoTab(updateMode);
                UpdateDocumentationTab(updateMode);
                UpdateTrainingTab(updateMode);
                if (updateMode != TabUpdateMode.Normal)
                    UpdateResultTab();
            }
            else if (calcMan.CurrentCalculation.InheritedModule == enModulID.TORNEVAN) {
                UpdateLimitsTab(updateMode);
            }
        }

        /// <summary>
        /// Lists altCompr when it is given, otherwise differentCompressors. Entries with an empty
        /// value are skipped, and each item is built from the entry's value and key. The item whose
        /// key equals lastCompressorBoxSelection is preselected, otherwise the first. BeginUpdate
        /// and EndUpdate hold back redrawing while the list is rebuilt.
        /// </summary>
        private int FillCompressorComboBox(ComboBox cb, SortedDictionary<string, string> altCompr = null) {
            cb.BeginUpdate();
            cb.Items.Clear();
            int selInd = 0;
            foreach (KeyValuePair<string, string> pair in altCompr ?? differentCompressors) {
                if (!string.IsNullOrEmpty(pair.Value)) {
                    int ind = cb.Items.Add(new ComboBoxItem<string>(pair.Value, pair.Key));
                    if (lastCompressorBoxSelection == pair.Key)
                        selInd = ind;
                }
            }
            // selInd stays 0 on an empty list, so this check avoids setting an index when there
            // are no items. With zero or one item the box is disabled, and the item count is
            // returned.
            if (cb.Items.Count > selInd)
                cb.SelectedIndex = selInd;
            cb.Enabled = cb.Items.Count > 1;
            cb.EndUpdate();
            return cb.Items.Count;
        }
        #endregion
    }
}
