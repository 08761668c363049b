/*
 * Runs the limits tab of the project form. Each compressor combobox fills its power combobox from
 * the current calculation's limit drawing data and stores the chosen step index in the
 * calculation. UpdateLimitDiagram arranges the per-stage panels and redraws each diagram through
 * UpdateSingleLimitDiagram, which loads the diagram file, rebuilds the restriction and legend rows
 * and places the operating points through UpdateLimitDiagramOpPoints. The calculation's co2step is
 * shared state: every caller sets it right before GetLimitsDrawingData, so the returned data
 * belongs to whichever stage was set last. Dragging the set point of the main diagram writes the
 * temperatures into the input and refills the input rows, and UpdateTechDataTab fills the
 * compressor list of the technical data tab.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Tordalio;
using GalreVel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using WinSoftware.Properties;
using BelraNex;

namespace WinSoftware
{
    public partial class ProjectForm : Form
    {
        /// <summary>
        /// Refills the main power combobox for the compressor chosen in comboBoxLimitsCompr and
        /// selects a valid entry. The index to select comes from the calculation's
        /// SelectedLimitDrawing, so the step the user chose for a previous compressor is kept if it
        /// still fits the new list. A pending LimitTrigger_CapReg overrides that index.
        /// </summary>
        private void comboBoxLimitsCompr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // do not react to events while recursive updates are running!
            _limitTabUpates.Begin();

            // BeginUpdate holds back redrawing while the list is cleared and rebuilt. The matching
            // EndUpdate runs after both branches below, so it also runs when no compressor is
            // selected.
            comboBoxLimitsPower.BeginUpdate();
            comboBoxLimitsPower.Items.Clear();

            ComboBoxItem<string> CompressorItem = comboBoxLimitsCompr.SelectedItem as ComboBoxItem<string>;
            if (CompressorItem != null)
            {
                // In a CO2 calculation this list serves the PA stage, so the stage is set before
                // GetComprData and GetLimitsDrawingData read it. Every other module uses the
                // undefined stage.
                calcMan.CurrentCalculation.co2step =
                    (calcMan.CurrentCalculation.InheritedModule == enModulID.CO2 ?
                    enCO2Step.PA : enCO2Step.undefined);

                // The text is the compressor key passed to the data calls here and again in
                // UpdateLimitDiagram. The Tag is only remembered.
                lastCompressorBoxSelection = CompressorItem.Tag;
                limitDiagramCompressor = CompressorItem.Text;

                // The compressor's data is requested first, and only then its list of limit
                // drawings for the same key.
                calcMan.CurrentCalculation.GetComprData(limitDiagramCompressor);
                LimitsDrawingDataResult tmpResult = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor);
                int i = 0;
                foreach (LimitsDrawingDataResult.limit number in tmpResult.Data)
                {
                    // An entry without a title is listed under the localized default token. Every
                    // data item therefore gets exactly one row, so a row index and a data index
                    // are the same number, and SelectedLimitDrawing can serve as both.
                    string titel = String.IsNullOrEmpty(number.Title) ? DataBase.Token("GLOB_Default", calcMan.CurrentCalculation.Options.Lang) : number.Title;
                    comboBoxLimitsPower.Items.Add(titel);
                    // A trigger above zero selects the entry whose capacity step matches it. If
                    // several entries match, the last one wins. For example, trigger 2 with
                    // entries of CRStep 1, 2, 2 gives index 2.
                    if (calcMan.CurrentCalculation.Input.LimitTrigger_CapReg > 0 && number.CRStep == calcMan.CurrentCalculation.Input.LimitTrigger_CapReg)
                    {
                        calcMan.CurrentCalculation.SelectedLimitDrawing = i;
                    }
                    i++;
                }
                // The trigger is cleared after one pass, so later compressor changes keep the
                // user's step instead of applying the trigger again.
                calcMan.CurrentCalculation.Input.LimitTrigger_CapReg = 0;

                // An index outside the data, such as 3 with two entries or -1, falls back to the
                // DefDataItem that the result proposes.
                if (calcMan.CurrentCalculation.SelectedLimitDrawing >= tmpResult.Data.Count || calcMan.CurrentCalculation.SelectedLimitDrawing < 0) // not valid
                {
                    calcMan.CurrentCalculation.SelectedLimitDrawing = tmpResult.DefDataItem;
                }

                // Setting SelectedIndex raises comboBoxLimitsPower_SelectedIndexChanged, which
                // writes the same index back. If even the default does not fit the list, the first
                // entry is selected and stored. With an empty list nothing is selected.
                if (comboBoxLimitsPower.Items.Count > calcMan.CurrentCalculation.SelectedLimitDrawing)
                {
                    comboBoxLimitsPower.SelectedIndex = calcMan.CurrentCalculation.SelectedLimitDrawing;
                }
                else if (comboBoxLimitsPower.Items.Count > 0)
                {
                    comboBoxLimitsPower.SelectedIndex = calcMan.CurrentCalculation.SelectedLimitDrawing = 0;
                }
            }
            else
            {
                // Without a selected compressor the name becomes empty, and the power list stays
                // empty after the Clear above.
                limitDiagramCompressor = "";
            }

            comboBoxLimitsPower.EndUpdate();

            _limitTabUpates.End();
        }

        /// <summary>
        /// Copies the user's step into SelectedLimitDrawing. When no item is selected, the stored
        /// index is left unchanged, so a SelectedIndex of -1 never reaches the calculation.
        /// </summary>
        private void comboBoxLimitsPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            _limitTabUpates.Begin();

            if (comboBoxLimitsPower.SelectedItem != null)
            {
                calcMan.CurrentCalculation.SelectedLimitDrawing = comboBoxLimitsPower.SelectedIndex;
            }

            _limitTabUpates.End();
        }

        /// <summary>
        /// Works like the main handler, but for the LT compressor and power lists and for
        /// SelectedLimitDrawing_LT. No capacity step trigger is applied here, and in CO2
        /// calculations the stage is LT.
        /// </summary>
        private void comboBoxLimitsCompr2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // do not react to events while recursive updates are running!
            _limitTabUpates.Begin();

            comboBoxLimitsPower_LT.BeginUpdate();
            comboBoxLimitsPower_LT.Items.Clear();

            ComboBoxItem<string> CompressorItem = comboBoxLimitsCompr_LT.SelectedItem as ComboBoxItem<string>;
            if (CompressorItem != null)
            {
                calcMan.CurrentCalculation.co2step =
                    (calcMan.CurrentCalculation.InheritedModule == enModulID.CO2 ?
                    enCO2Step.LT : enCO2Step.undefined);

                lastCompressorBoxSelection2 = CompressorItem.Tag;
                limitDiagramCompressor_LT = CompressorItem.Text;

                calcMan.CurrentCalculation.GetComprData(limitDiagramCompressor_LT);
                LimitsDrawingDataResult tmpResult = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor_LT);
                int i = 0;
                foreach (LimitsDrawingDataResult.limit number in tmpResult.Data)
                {
                    string titel = String.IsNullOrEmpty(number.Title) ? DataBase.Token("GLOB_Default", calcMan.CurrentCalculation.Options.Lang) : number.Title;
                    comboBoxLimitsPower_LT.Items.Add(titel);
                    i++;
                }

                if (calcMan.CurrentCalculation.SelectedLimitDrawing_LT >= tmpResult.Data.Count || calcMan.CurrentCalculation.SelectedLimitDrawing_LT < 0) // not valid
                {
                    calcMan.CurrentCalculation.SelectedLimitDrawing_LT = tmpResult.DefDataItem;
                }

                if (comboBoxLimitsPower_LT.Items.Count > calcMan.CurrentCalculation.SelectedLimitDrawing_LT)
                {
                    comboBoxLimitsPower_LT.SelectedIndex = calcMan.CurrentCalculation.SelectedLimitDrawing_LT;
                }
                else if (comboBoxLimitsPower_LT.Items.Count > 0)
                {
                    comboBoxLimitsPower_LT.SelectedIndex = calcMan.CurrentCalculation.SelectedLimitDrawing_LT = 0;
                }
            }
            else
            {
                limitDiagramCompressor_LT = "";
            }

            comboBoxLimitsPower_LT.EndUpdate();

            _limitTabUpates.End();
        }

        /// <summary>
        /// Works like the main handler, but for the MT lists and SelectedLimitDrawing_MT, using the
        /// MT stage in CO2 calculations. No capacity step trigger is applied.
        /// </summary>
        private void comboBoxLimitsComprNk_SelectedIndexChanged(object sender, EventArgs e)
        {
            // do not react to events while recursive updates are running!
            _limitTabUpates.Begin();

            comboBoxLimitsPower_MT.BeginUpdate();
            comboBoxLimitsPower_MT.Items.Clear();

            ComboBoxItem<string> CompressorItem = comboBoxLimitsCompr_MT.SelectedItem as ComboBoxItem<string>;
            if (CompressorItem != null)
            {
                calcMan.CurrentCalculation.co2step =
                    (calcMan.CurrentCalculation.InheritedModule == enModulID.CO2 ?
                    enCO2Step.MT : enCO2Step.undefined);

                lastCompressorBoxSelectionNk = CompressorItem.Tag;
                limitDiagramCompressor_MT = CompressorItem.Text;

                calcMan.CurrentCalculation.GetComprData(limitDiagramCompressor_MT);
                LimitsDrawingDataResult tmpResult = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor_MT);
                int i = 0;
                foreach (LimitsDrawingDataResult.limit number in tmpResult.Data)
                {
                    string titel = String.IsNullOrEmpty(number.Title) ? DataBase.Token("GLOB_Default", calcMan.CurrentCalculation.Options.Lang) : number.Title;
                    comboBoxLimitsPower_MT.Items.Add(titel);
                    i++;
                }

                if (calcMan.CurrentCalculation.SelectedLimitDrawing_MT >= tmpResult.Data.Count || calcMan.CurrentCalculation.SelectedLimitDrawing_MT < 0) // not valid
                {
                    calcMan.CurrentCalculation.SelectedLimitDrawing_MT = tmpResult.DefDataItem;
                }

                if (comboBoxLimitsPower_MT.Items.Count > calcMan.CurrentCalculation.SelectedLimitDrawing_MT)
                {
                    comboBoxLimitsPower_MT.SelectedIndex = calcMan.CurrentCalculation.SelectedLimitDrawing_MT;
                }
                else if (comboBoxLimitsPower_MT.Items.Count > 0)
                {
                    comboBoxLimitsPower_MT.SelectedIndex = calcMan.CurrentCalculation.SelectedLimitDrawing_MT = 0;
                }
            }
            else
            {
                limitDiagramCompressor_MT = "";
            }

            comboBoxLimitsPower_MT.EndUpdate();

            _limitTabUpates.End();
        }
        private void comboBoxLimitsPower2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Handles the ejector compressor. The stage is set to EJ whatever the module is. Only the
        /// stored SelectedLimitDrawing_EJ is range-checked against the data; the power combobox's
        /// own selection is not set here.
        /// </summary>
        private void comboBoxLimitsCompr_EJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // do not react to events while recursive updates are running!
            _limitTabUpates.Begin();

            // The EJ power combobox is hidden, yet UpdateSingleLimitDiagram still reads its
            // SelectedIndex when picking the EJ diagram.
            comboBoxLimitsPower_EJ.Visible = false;
            ComboBoxItem<string> CompressorItem = comboBoxLimitsCompr_EJ.SelectedItem as ComboBoxItem<string>;
            if (CompressorItem != null)
            {
                calcMan.CurrentCalculation.co2step = enCO2Step.EJ;

                lastCompressorBoxSelectionEj = CompressorItem.Tag;
                limitDiagramCompressor_EJ = CompressorItem.Text;

                calcMan.CurrentCalculation.GetComprData(limitDiagramCompressor_EJ);
                LimitsDrawingDataResult tmpResult = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor_EJ);
                int i = 0;
                foreach (LimitsDrawingDataResult.limit number in tmpResult.Data)
                {
                    string titel = String.IsNullOrEmpty(number.Title) ? DataBase.Token("GLOB_Default", calcMan.CurrentCalculation.Options.Lang) : number.Title;
                    comboBoxLimitsPower_EJ.Items.Add(titel);
                    i++;
                }

                if (calcMan.CurrentCalculation.SelectedLimitDrawing_EJ >= tmpResult.Data.Count || calcMan.CurrentCalculation.SelectedLimitDrawing_EJ < 0) // not valid
                {
                    calcMan.CurrentCalculation.SelectedLimitDrawing_EJ = tmpResult.DefDataItem;
                }

            }
            else
            {
                limitDiagramCompressor_EJ = "";
            }

            comboBoxLimitsPower_EJ.EndUpdate();

            _limitTabUpates.End();
        }

        private void comboBoxLimitsPower_EJ_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the limits area. All panel pairs are removed first and then appended in stage
        /// order, which makes the order in flowLayoutPanel6 follow the stages. Non-CO2 modules show
        /// only the main pair. CO2 shows LT when enabled, MT always, PA in parallel mode and EJ
        /// when the ejector is on. Each pair adds its flow panel before its diagram panel.
        /// </summary>
        private void UpdateLimitDiagram(object source, EventArgs args)
        {
            flowLayoutPanel6.Controls.Remove(panelLimits);
            flowLayoutPanel6.Controls.Remove(flowLayoutPanel3);

            // first remove all limit groups
            flowLayoutPanel6.Controls.Remove(panelLimitsTk);
            flowLayoutPanel6.Controls.Remove(flowLayoutPanelTK);
            flowLayoutPanel6.Controls.Remove(panelLimitsNk);
            flowLayoutPanel6.Controls.Remove(flowLayoutPanelNk);
            flowLayoutPanel6.Controls.Remove(panelLimitsEj);
            flowLayoutPanel6.Controls.Remove(flowLayoutPanelEj);

            // then add them as needed in correct order

            if (calcMan.CurrentCalculation.InheritedModule != enModulID.CO2)
            {
                // Outside CO2 the main pair is headed with the plain limits token, not a stage
                // name.
                panelLimits.Visible = true;
                flowLayoutPanel3.Visible = true;
                labelLimitsHdLn.Text = MyUser.GetToken("WEB_Limits");

                panelLimitsTk.Visible = false;
                flowLayoutPanelTK.Visible = false;
                panelLimitsNk.Visible = false;
                flowLayoutPanelNk.Visible = false;
                flowLayoutPanel6.Controls.Add(flowLayoutPanel3);
                flowLayoutPanel6.Controls.Add(panelLimits);
            }
            else
            {
                // Co2EnabledStage is tested as a flag set, so the LT pair appears only when its LT
                // bit is set.
                if (calcMan.CurrentCalculation.Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                {
                    panelLimitsTk.Visible = true;
                    flowLayoutPanelTK.Visible = true;
                    labelLimitsTk.Text = calcMan.CurrentCalculation.GetCO2StepName(enCO2Step.LT);
                    flowLayoutPanel6.Controls.Add(flowLayoutPanelTK);
                    flowLayoutPanel6.Controls.Add(panelLimitsTk);
                }
                else
                {
                    panelLimitsTk.Visible = false;
                    flowLayoutPanelTK.Visible = false;
                }

                // In CO2 the MT pair is shown unconditionally, and its caption comes from the
                // calculation's stage name.
                panelLimitsNk.Visible = true;
                flowLayoutPanelNk.Visible = true;

                labelLimitsNk.Text = calcMan.CurrentCalculation.GetCO2StepName(enCO2Step.MT);
                flowLayoutPanel6.Controls.Add(flowLayoutPanelNk);
                flowLayoutPanel6.Controls.Add(panelLimitsNk);

                // The main pair doubles as the PA stage and is shown only in parallel mode, with
                // the PA stage name as its heading.
                if (calcMan.CurrentCalculation.Input.IsCo2ParallelMode)
                {
                    panelLimits.Visible = true;
                    flowLayoutPanel3.Visible = true;
                    labelLimitsHdLn.Text = calcMan.CurrentCalculation.GetCO2StepName(enCO2Step.PA);
                    flowLayoutPanel6.Controls.Add(flowLayoutPanel3);
                    flowLayoutPanel6.Controls.Add(panelLimits);
                }
                else
                {
                    panelLimits.Visible = false;
                    flowLayoutPanel3.Visible = false;
                }

                if (calcMan.CurrentCalculation.Input.CO2EjectorEnabled)
                {
                    panelLimitsEj.Visible = true;
                    flowLayoutPanelEj.Visible = true;
                    labelLimitsEj.Text = calcMan.CurrentCalculation.GetCO2StepName(enCO2Step.EJ);
                    flowLayoutPanel6.Controls.Add(flowLayoutPanelEj);
                    flowLayoutPanel6.Controls.Add(panelLimitsEj);
                }
                else
                {
                    panelLimitsEj.Visible = false;
                    flowLayoutPanelEj.Visible = false;
                }
            }

            // update diagrams
            if (calcMan.CurrentCalculation.InheritedModule == enModulID.CO2)
            {
                //diagram CA
                if (calcMan.CurrentCalculation.Input.IsCo2ParallelMode)
                {
                    // Each stage sets co2step immediately before its own data call, because
                    // GetLimitsDrawingData reads the stage from the calculation. After this branch
                    // co2step stays at LT or EJ, whichever ran last.
                    calcMan.CurrentCalculation.co2step = enCO2Step.PA;
                    LimitsDrawingDataResult tmpResult = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor);
                    UpdateSingleLimitDiagram(tmpResult, panelLimits, limitDiagram, limitErrorText, limitHintText);
                }

                //diagram MT

                calcMan.CurrentCalculation.co2step = enCO2Step.MT;
                // MT is always redrawn for CO2. LT below is redrawn too, even when its stage is
                // disabled and its panel hidden.
                var tmpResult2 = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor_MT);
                UpdateSingleLimitDiagram(tmpResult2, panelLimitsNk, limitDiagramNk, limitErrorTextNk, limitHintTextNk);

                //diagram LT

                calcMan.CurrentCalculation.co2step = enCO2Step.LT;
                var tmpResult3 = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor_LT);
                UpdateSingleLimitDiagram(tmpResult3, panelLimitsTk, limitDiagramTk, limitErrorTextTk, limitHintTextTk);

                // diagram EJ

                if (calcMan.CurrentCalculation.Input.CO2EjectorEnabled)
                {
                    calcMan.CurrentCalculation.co2step = enCO2Step.EJ;
                    var tmpResult4 = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor_EJ);
                    UpdateSingleLimitDiagram(tmpResult4, panelLimitsEj, limitDiagramEj, limitErrorTextEj, limitHintTextEj);
                }
            }
            else
            {
                // Non-CO2 data is requested for the main compressor under the undefined stage.
                calcMan.CurrentCalculation.co2step = enCO2Step.undefined;
                LimitsDrawingDataResult tmpResult = calcMan.CurrentCalculation.GetLimitsDrawingData(limitDiagramCompressor);
                UpdateSingleLimitDiagram(tmpResult, panelLimits, limitDiagram, limitErrorText, limitHintText);

                // update limits overview

                if (calcMan.CurrentCalculation.InheritedModule == enModulID.TORNEVAN)
                {
                    // For enModulID.TORNEVAN the same data is drawn a second time into the
                    // overview panel. No error or hint labels are passed for it.
                    UpdateSingleLimitDiagram(tmpResult, flowLayoutPanelLimitsOverview, limitDiagramOvr, null, null);
                    flowLayoutPanelLimitsOverview.Show();
                }
                else
                {
                    flowLayoutPanelLimitsOverview.Hide();
                }
            }
        }

        /// <summary>
        /// One of the new tabs for the 8000 inheritance needs to be updated, or in the base inheritance, tab "Limits"
        /// </summary>
        /// <param name="limitData"> the limits</param>
        /// <param name="panelLimits"> is a the flowlayout panel containing the diagram, should be in the right order</param>
        /// <param name="limitDiagram"> the diagram that has to be updated</param>
        /// <param name="limitErrorText"> may be null, then no error message is shown</param>
        /// <param name="limitHintText"> may be null, then no hint is shown</param>
        private void UpdateSingleLimitDiagram(LimitsDrawingDataResult limitData, FlowLayoutPanel panelLimits,
                                       LimitDiagram limitDiagram, Label limitErrorText, Label limitHintText)
        {
            // An empty result hides the panel and shows labelNoDiagram. It also resets the diagram
            // to an empty LimitData with no file name, so the next call with a file always reloads
            // it, because loading happens only when the path differs from ImageFileName.
            if (limitData.Data.Count > 0)
            {
                // get number of selected limit diagram
                int diag = 0;
                // The step combobox is chosen by comparing the diagram instance. Every other
                // diagram, limitDiagramOvr included, reads the main power combobox.
                ComboBox powerCombo = limitDiagram == limitDiagramTk ? comboBoxLimitsPower_LT :
                                      limitDiagram == limitDiagramNk ? comboBoxLimitsPower_MT :
                                      limitDiagram == limitDiagramEj ? comboBoxLimitsPower_EJ :
                                      comboBoxLimitsPower;
                if (powerCombo.SelectedItem != null)
                {
                    diag = powerCombo.SelectedIndex;
                }
                // With no selection the index stays 0. An index past the data, e.g. 4 with three
                // entries, falls back to DefDataItem.
                if (diag >= limitData.Data.Count)
                {
                    diag = limitData.DefDataItem;
                }

                // get filename and path
                LimitsDrawingDataResult.limit selectedData = limitData.Data[diag];
                // The file path is the images directory, then the limits folder, then the entry's
                // FileName with the .diagram extension appended.
                string fileName = System.IO.Path.Combine(GlobalOptions.PathToImagesDirectory, "limits");
                fileName = System.IO.Path.Combine(fileName, selectedData.FileName + ".diagram");

                // show errors if not existing
                if (limitErrorText != null)
                {
                    // The error label shows Dat_Err1 when the entry has no file name, or Dat_Err2
                    // with the file name when the file is missing. Otherwise it is hidden.
                    if (String.IsNullOrEmpty(selectedData.FileName))
                    {
                        limitErrorText.Text = MyUser.GetToken("Dat_Err1");
                        limitErrorText.Visible = true;
                    }
                    else if (!System.IO.File.Exists(fileName))
                    {
                        limitErrorText.Text = MyUser.GetToken("Dat_Err2") + ":\n" + selectedData.FileName + ".diagram";
                        limitErrorText.Visible = true;
                    }
                    else
                    {
                        limitErrorText.Visible = false;
                    }
                }

                // suspend layout while adding many items dynamically
                panelLimits.SuspendLayout();

                //remove all items after limit diagram
                int i;
                // Walks backwards and removes controls until it meets the last LimitDiagram in the
                // panel. This drops the restriction, legend and image rows added by the previous
                // call, while the controls up to the diagram stay. If the panel holds no
                // LimitDiagram, every control is removed.
                for (i = panelLimits.Controls.Count - 1; i >= 0; i--)
                {
                    if (panelLimits.Controls[i] is LimitDiagram)
                    {
                        break;
                    }

                    panelLimits.Controls.RemoveAt(i);
                }

                // update legend captions

                limitLegendTk.Text = limitLegend.Text = limitLegendNk.Text = MyUser.GetToken("Drk_Leg");

                // When the file is missing, the diagram keeps its earlier data and no operating
                // points, restrictions or legend rows are added, but the panel is still shown
                // below.
                if (System.IO.File.Exists(fileName))
                {
                    // The file is read only when its path changed. Reusing the loaded data keeps
                    // the region hints set further down.
                    if (fileName != limitDiagram.ImageFileName)
                    {
                        try
                        {
                            using (Stream stream2 = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                // LimitDataBinder serves as the formatter's type binder. A result
                                // of another type becomes null through the cast.
                                formatter.Binder = new LimitDataBinder();
                                limitDiagram.Data = formatter.Deserialize(stream2) as LimitData;
                                // If opening or deserializing throws, the catch below leaves Data
                                // and ImageFileName unchanged, so the next call tries the file
                                // again.
                                limitDiagram.ImageFileName = fileName;

                                limitDiagram.SetDefaultStyles();
                                stream2.Close();
                            }
                        }
                        catch { }

                    }

                    // Operating points are placed on the current data before the legend and
                    // restriction rows are rebuilt.
                    UpdateLimitDiagramOpPoints(limitData, limitDiagram);

                    if (limitHintText != null)
                    {
                        // Only the first hint is shown: the format uses argument {1}, which is the
                        // value, and the loop leaves after one entry. A hint pair of "A" and
                        // "text" gives "text" plus a line break.
                        if (selectedData.LimitRestrictions != null && selectedData.LimitRestrictionsHints.Count > 0)
                        {
                            var item = new StringBuilder();

                            foreach (var restriction in selectedData.LimitRestrictionsHints)
                            {
                                item.AppendLine(String.Format("{1}", restriction.Key, restriction.Value));
                                break;
                            }

                            limitHintText.Text = item.ToString();
                            limitHintText.Show();
                        }
                        else
                        {
                            limitHintText.Text = "";
                            limitHintText.Hide();
                        }
                    }

                    //add restrictions

                    limitDiagram.VirtualDiagram.LimitRestriction.Clear();

                    // Every restriction goes into the virtual diagram's map under its name. A
                    // legend row is added only for a restriction that has at least one value above
                    // -900. num counts every restriction, shown or not, so the legend image index
                    // matches the restriction's position; if the first of two has no such value,
                    // the second is drawn with index 1.
                    if (selectedData.LimitRestrictions != null)
                    {
                        int num = 0;

                        foreach (var restriction in selectedData.LimitRestrictions)
                        {
                            limitDiagram.VirtualDiagram.LimitRestriction[restriction.Key] = restriction.Value;
                            // check if restriction actually has points to show
                            bool found = false;

                            double[,] array = restriction.Value;
                            int d1 = array.GetUpperBound(0);
                            int d2 = array.GetUpperBound(1);
                            // found stops the outer loop, and the break in the inner loop ends the
                            // scan at the first qualifying value, so each restriction adds at most
                            // one row.
                            for (int d = array.GetLowerBound(0); d <= d1 && !found; d++)
                            {
                                for (int d_2 = array.GetLowerBound(1); d_2 <= d2; d_2++)
                                {
                                    if (array[d, d_2] > -900)
                                    {
                                        FlowLayoutPanel subFlowLayoutPanel = new FlowLayoutPanel();
                                        subFlowLayoutPanel.AutoSize = true;
                                        subFlowLayoutPanel.Dock = DockStyle.Top;
                                        subFlowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
                                        subFlowLayoutPanel.WrapContents = false;

                                        PictureBox image = new PictureBox();
                                        image.Image = limitDiagram.VirtualDiagram.DrawRestrictionLegend(num, 32, 20);
                                        image.SizeMode = PictureBoxSizeMode.AutoSize;
                                        image.Margin = new Padding(0);

                                        subFlowLayoutPanel.Controls.Add(image);

                                        Label text = new Label();
                                        text.Text = restriction.Key;
                                        text.AutoSize = true;
                                        text.UseMnemonic = false;
                                        text.Padding = new Padding(0, 3, 0, 0);

                                        subFlowLayoutPanel.Controls.Add(text);

                                        panelLimits.Controls.Add(subFlowLayoutPanel);

                                        found = true;
                                        break;
                                    }
                                }
                            }

                            num++;
                        }
                    }

                    try {
                         // add legend entries
                         foreach (KeyValuePair<int, string> iter in selectedData.LegendList)
                         {
                             int fillstyle = iter.Key / 1000;
                             int linestyle = iter.Key % 1000;

                             FlowLayoutPanel subFlowLayoutPanel = new FlowLayoutPanel();
                             subFlowLayoutPanel.AutoSize = true;
                             subFlowLayoutPanel.Dock = DockStyle.Top;
                             subFlowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
                             subFlowLayoutPanel.WrapContents = false;
                             subFlowLayoutPanel.Margin = new Padding(2);

                             PictureBox image = new PictureBox();
                             image.Image = limitDiagram.Settings.Style.DrawLegend(limitDiagram.BackColor,
                                                                        fillstyle, linestyle, 32, 20);
                             image.SizeMode = PictureBoxSizeMode.AutoSize;
                             image.Margin = new Padding(0);

                             subFlowLayoutPanel.Controls.Add(image);

                             Label text = new Label();
                             text.Text = iter.Value;
                             text.AutoSize = true;
                             text.UseMnemonic = false;
                             text.Padding = new Padding(0, 3, 0, 0);

                             subFlowLayoutPanel.Controls.Add(text);

                             panelLimits.Controls.Add(subFlowLayoutPanel);

                             // find region and add hint
                             foreach (GalreVel.RegionData region in limitDiagram.Data.regions)
                             {
                                 // The legend text becomes the hint of the first region with the
                                 // same fill style only. An exception in this block, such as from
                                 // null diagram data, ends the remaining entries silently.
                                 if (region.fillStyle == fillstyle)
                                 {
                                     region.hint = iter.Value;
                                     break;
                                 }
                             }
                         }
                    }
                    catch { }

                    // add operating points image
                    int op = limitData.Temp0.Count;
                    // The picture is chosen by the number of evaporating temperatures: three
                    // points load limits_points3.png. It is added only when that file exists.
                    string imgPath = System.IO.Path.Combine(GlobalOptions.PathToImagesDirectory, "limits_points" + op.ToString() + ".png");
                    if (System.IO.File.Exists(imgPath))
                    {
                        try
                        {
                            PictureBox pictureBox = new PictureBox();
                            pictureBox.Dock = DockStyle.Top;
                            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                            pictureBox.Image = LoadBitmap(imgPath);

                            panelLimits.Controls.Add(pictureBox);
                        }
                        catch { }
                    }
                }

                // resume layout to adopt sizes of dynamically added items
                panelLimits.ResumeLayout();

                //show result
                panelLimits.Show();
                // labelNoDiagram is one label shared by every panel, so the last call of this
                // method decides whether it is visible.
                labelNoDiagram.Hide();
            }
            else
            {
                panelLimits.Hide();
                labelNoDiagram.Show();
                limitDiagram.Data = new LimitData();
                limitDiagram.ImageFileName = null;
            }
        }

        /// <summary>
        /// Places the operating points on a diagram. The number of points is the smallest of the
        /// evaporating list, the condensing list and the available markers: 3, 2 and 5 give 2
        /// markers.
        /// </summary>
        private void UpdateLimitDiagramOpPoints(LimitsDrawingDataResult limitData, LimitDiagram limitDiagram)
        {
            // update operation
            if (limitData != null)
            {
                int maxops = limitData.Temp0.Count < limitData.TempC.Count ?
                    limitData.Temp0.Count : limitData.TempC.Count;
                if (maxops > limitDiagram.Settings.Marker.Count)
                {
                    maxops = limitDiagram.Settings.Marker.Count;
                }
                // Exactly one point, outside the LH and LSH modules, is shown as a draggable set
                // point with all markers hidden. Zero points take the other branch and hide
                // everything.
                if (maxops == 1 &&
                        calcMan.CurrentCalculation.InheritedModule != enModulID.LH &&
                        calcMan.CurrentCalculation.InheritedModule != enModulID.LSH)
                {
                    // show setpoint
                    limitDiagram.ShowSetPoint = true;
                    limitDiagram.Data.SetPointX = (float)limitData.Temp0[0];
                    limitDiagram.Data.SetPointY = (float)limitData.TempC[0];
                    for (int i = 0; i < limitDiagram.Settings.Marker.Count; i++)
                    {
                        limitDiagram.Settings.Marker[i].Show = false;
                    }
                }
                else
                {
                    // show operation points
                    limitDiagram.ShowSetPoint = false;
                    // Markers beyond the point count are hidden, so markers from an earlier
                    // drawing with more points disappear.
                    for (int i = 0; i < limitDiagram.Settings.Marker.Count; i++)
                    {
                        if (i < maxops)
                        {
                            limitDiagram.Settings.Marker[i].Show = true;
                            limitDiagram.Settings.Marker[i].Position = new PointF
                                ((float)limitData.Temp0[i], (float)limitData.TempC[i]);
                        }
                        else
                        {
                            limitDiagram.Settings.Marker[i].Show = false;
                        }
                    }
                }
            }
            else
            {
                // Null data hides the set point and every marker.
                limitDiagram.ShowSetPoint = false;
                for (int i = 0; i < limitDiagram.Settings.Marker.Count; i++) // hide any operation
                    limitDiagram.Settings.Marker[i].Show = false;
            }
            // The zoom is reset on every update, and Invalidate makes the control repaint with the
            // new points.
            limitDiagram.Settings.ZoomFactor = 1;
            limitDiagram.Invalidate();
        }

        /// <summary>
        /// Reacts to a dragged set point only when the set point is shown and the compressor kind
        /// is not a screw compressor. The new point is written into the input and all input rows
        /// are refilled.
        /// </summary>
        private void limitDiagram_OnSetPointChanged(object sender, EventArgs e)
        {
            if (limitDiagram.ShowSetPoint && calcMan.CurrentCalculation.Input.ComprKind != enComprKind.ScrewCompressor)
            {

                if (calcMan.CurrentCalculation.InheritedModule != enModulID.TORNEVAN)
                {
                    // Most modules take the set point directly as evaporating and condensing
                    // temperature.
                    calcMan.CurrentCalculation.Input.Temp0 = limitDiagram.Data.SetPointX;
                    calcMan.CurrentCalculation.Input.TempCond = limitDiagram.Data.SetPointY;
                }
                else
                { // ad 5.1.1 inheritance

                    // in 5.1.1 inheritance set point changes (just the first of perhaps 3 limit diagrams) 
                    // shall cause an update of temp0 and tempca
                    var selpervalue = calcMan.CurrentCalculation.Input.SelPerOpPoints[0];
                    // In enModulID.TORNEVAN the first operating point of SelPerOpPoints takes the
                    // set point and is stored back into the list; its other values stay as they
                    // were.
                    selpervalue.Temp0 = limitDiagram.Data.SetPointX;
                    selpervalue.TempCA = limitDiagram.Data.SetPointY;
                    calcMan.CurrentCalculation.Input.SelPerOpPoints[0] = selpervalue;
                }
                // UpdateAll(false) refills every row without resetting to defaults. Its
                // Begin/EndDataUpdate pair raises LogicChangeBeginEvent first and one
                // LogicChangeEvent after the rows are filled.
                calcMan.UILogic.UpdateAll(false);
            }
        }

        private void limitDiagramTk_OnSetPointChanged(object sender, EventArgs e)
        {

        }

        private void limitDiagramNk_OnSetPointChanged(object sender, EventArgs e)
        {

        }

        private void limitDiagramEj_OnSetPointChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ModeACC uses the Err_9001 token; every other mode asks the user to select a type.
        /// </summary>
        private string NoTypeSelectedText
        {
            get
            {
                return calcMan.CurrentCalculation.Input.ModeACC ?
                        MyUser.GetToken("Err_9001") : // automatic compressor control không có model nào, cũng cần message NoTypeSelectedText 
                            MyUser.GetToken("CapTab_SelectType"); // pressor selection ko có model nào, cần message NoTypeSelectedText
            }
        }

        /// <summary>
        /// Refills the technical data tab, but only while that tab is selected or when ForceAlways
        /// is passed, so hidden tabs are not rebuilt on every change.
        /// </summary>
        private void UpdateTechDataTab(TabUpdateMode updateMode = TabUpdateMode.Normal)
        {
            if (tabControl1.SelectedTab == tabPageTechData ||
                updateMode == TabUpdateMode.ForceAlways)
            {
                labelTechDataHdLn.Text = MyUser.GetToken("Dat_TDat");

                // Both lists are emptied first, so each call starts from an empty combobox and
                // grid.
                comboBoxTechDataCompr.Items.Clear();
                dataGridViewTechData.Rows.Clear();

                // get data
                bool use_default_string = true;
                if (calcMan.CurrentCalculation.InheritedModule == enModulID.TORNEVAN)
                {
                    comboBoxTechDataCompr.Items.Clear();
                    // enModulID.TORNEVAN offers a single type from GetTornevanType. An empty or
                    // blank type leaves the default text in place.
                    String type = calcMan.CurrentCalculation.GetTornevanType();
                    if (!String.IsNullOrWhiteSpace(type))
                    {
                        comboBoxTechDataCompr.Items.Add(new ComboBoxItem<string>(type, type));
                        comboBoxTechDataCompr.SelectedIndex = 0;
                        use_default_string = false;
                    }
                }
                else
                {
                    // get all compressors -> show single tab with limit diagram
                    SortedDictionary<String, String> allComprList = calcMan.CurrentCalculation.GetListOfUsedProducts(false, enCO2Step.undefined, true);
                    // The other modules list every used product, and a return of 0 from
                    // FillCompressorComboBox selects the placeholder row.
                    use_default_string = FillCompressorComboBox(comboBoxTechDataCompr, allComprList) == 0;
                }

                if (use_default_string)
                {
                    dataGridViewTechData.Rows.Add();
                    // add text to cells
                    var cell = dataGridViewTechData.Rows[0].Cells[0] as DataGridViewTextBoxCellEx;
                    cell.Value = NoTypeSelectedText;
                    cell.ColumnSpan = 2;
                }
            }
        }


    }
}
