/*
 * Handles the project window's toolbar and menu commands and its form events: saving and loading
 * project files, switching accessory mode on and off, applying option changes, accepting dropped
 * project files, and exporting LOT PDF sheets. Loading reads the file, applies its options,
 * rebuilds the UI as the changes require, then selects the module, sets the input and
 * recalculates. Around calcMan.Reset, SetCurrentModule and UpdateCurrentCalculation, the
 * LogicChangeBeginEvent handler is removed from the calculation in place before the call and added
 * to the one in place after it. It is also attached on Load and detached on FormClosing. LOT
 * export runs on a separate calculation whose events write the PDFs, and lotDocGen carries the
 * multi-sheet document from the begin event to the end event.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Tordalio;
using WinSoftware.Properties;

namespace WinSoftware
{
    public partial class ProjectForm : Form
    {
        #region private fields

        private CalculationManager calcMan;     // calculation manager that implements function and user interface logic
        private UcModelSelection modelSelection;
        private UcAccList accessoryList;

        /// <summary>
        /// Not stored: it reads through calcMan on every access, so it always follows whichever
        /// calculation calcMan currently holds.
        /// </summary>
        private UserData MyUser                 // holds user data and some application properties, in this case the selected language and unit system
        { 
            get { return calcMan.CurrentCalculation.UserData; }
        }

        /// <summary>
        /// Same object as MyUser.Options; replacing MyUser.Options changes what this returns.
        /// </summary>
        private GlobalOptions MyOptions         // some application properties
        {
            get { return calcMan.CurrentCalculation.UserData.Options; }
        }

        /// <summary>
        /// Raised in OptionsChanged while the country, language and unit system selectors are
        /// refilled, then cleared again.
        /// </summary>
        private bool noEvents;

        /// <summary>
        /// True when the export was started from menuItemLOTCalculationAll. It picks a folder
        /// instead of a single file and decides which LOT events are wired.
        /// </summary>
        private bool allLotSheets;
        /// <summary>
        /// Splitter distance used while the accessory list is shown, and again on hiding when more
        /// info is checked for a non-CO2 module.
        /// </summary>
        private int rightSplitterPosition;
        /// <summary>
        /// Splitter distance restored on hiding when more info is checked for a CO2 module; only
        /// that case leaves the splitter movable.
        /// </summary>
        private int rightSplitterPositionLast;

        #endregion

        #region Menu commands: Toolbar

        private void toolBarButtonSave_Click(object sender, EventArgs e)
        {
            // The filter text comes from a localized token, so the file types offered follow the
            // current language.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Filter = MyUser.GetToken("WIN_FileFilterPRJ", null);
            saveFileDialog.DefaultExt = "tordalio";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Failure comes back as returned text, not as an exception; a null, empty or
                // whitespace string means the save succeeded.
                string errs = calcMan.CurrentCalculation.DoProjectSaveToFile(saveFileDialog.FileName);
                if (!string.IsNullOrWhiteSpace(errs))
                {
                    MessageBox.Show(errs, Text);
                }
            }
        }

        private void toolBarButtonOpen_Click(object sender, EventArgs e)
        {
            // Only one existing file can be picked. The same LoadProjectFile path also serves
            // drag-and-drop.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = MyUser.GetToken("WIN_FileFilterPRJ", null);
            openFileDialog.DefaultExt = "tordalio";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                LoadProjectFile(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Loads a project into this window and brings UI, options and calculation into line with
        /// it. Any exception ends in one localized error message.
        /// </summary>
        internal void LoadProjectFile(string fileName)
        {
            try
            {
                // A null result here is the signal to try the binary serializer below.
                Tordalio.TordalioProjectFile tordalioProjFile = CalculationBase.DoProjectLoadFromFile(fileName);
                bool unitSystemChanged, langChanged, countryChanged;

                if (tordalioProjFile == null)  // fall back to serializer
                {
                    using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // If the stream does not hold a project object, the cast yields null and
                        // the throw below reaches the catch at the end of this method.
                        TordalioProjectFile oldTordalioProjFile = formatter.Deserialize(file) as TordalioProjectFile;
                        if (oldTordalioProjFile == null)
                        {
                            throw new Exception("WIN_ErrBadProject");
                        }

                        // Only module, input and options are copied over into a new instance;
                        // nothing else from the deserialized object is kept.
                        tordalioProjFile = new Tordalio.TordalioProjectFile(oldTordalioProjFile.Module, oldTordalioProjFile.Input, oldTordalioProjFile.Options);
                        file.Close();
                    }
                }

                // These comparisons must run before MyUser.Options is replaced. Once the options
                // are replaced, MyOptions returns the file's options and every comparison would be
                // equal.
                unitSystemChanged = (tordalioProjFile.Options.UnitSystem != MyOptions.UnitSystem);
                langChanged = (tordalioProjFile.Options.Lang != MyOptions.Lang);
                countryChanged = (tordalioProjFile.Options.CountryCode != MyOptions.CountryCode);

                MyUser.Options = tordalioProjFile.Options;

                // A unit system change resets the calculation manager and starts a new project.
                // This happens before the file's module and input are applied, so they land on the
                // fresh calculation.
                if (unitSystemChanged)
                {
                    InitUnitSystemSelection();
                    calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= UILogic_LogicChangeBeginEvent;
                    calcMan.Reset();
                    calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;
                    toolBarButtonNew_Click(this, null);
                }

                if (langChanged)
                {
                    // MyOptions already holds the file's options here, so the language set is the
                    // one stored in the project.
                    SetCurrentLanguage(MyOptions.Lang.ToString());
                }
                if (countryChanged)
                {
                    InitCountryList();
                }

                // The handler stays detached while the module is switched and is added back
                // afterwards to the calculation current at that point.
                calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= UILogic_LogicChangeBeginEvent;
                bool success = calcMan.SetCurrentModule(tordalioProjFile.Module, false);
                if (!success)
                {
                    throw new Exception("WIN_ErrBadProject");    // should not happen
                }

                calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;
                // Compressor change events are held back while the loaded input is put in place
                // and the panels are rebuilt. The flag is cleared just before the final
                // calculation.
                calcMan.UILogic.SuppressCompressorChangeEvent = true;
                calcMan.CurrentCalculation.SetInputDataObject(tordalioProjFile.Input);

                if (modelSelection.SelectedModule != calcMan.CurrentCalculation.InheritedModule)
                {
                    modelSelection.SelectedModule = calcMan.CurrentCalculation.InheritedModule;  // create input panel and calculate
                }
                else
                {
                    // Same module: setting SelectedModule would not rebuild anything, so the input
                    // panel, info panel and tabs are refreshed directly.
                    CreateInputPanel(false);
                    UpdateInfoPanel();
                    UpdateTabPages(TabUpdateMode.Normal);
                }

                // Accessory view follows the ModeACC flag stored in the loaded input.
                if (calcMan.CurrentCalculation.Input.ModeACC)  // accessory mode
                {
                    ShowAccessories();
                }
                else
                {
                    HideAccessories();
                }
                
                calcMan.UILogic.SuppressCompressorChangeEvent = false;
                DoCalculation();
            }
            catch (Exception)
            {
                // The exception text is not shown. Both an unreadable file and the
                // WIN_ErrBadProject throws above produce this same message.
                MessageBox.Show(calcMan.CurrentCalculation.UserData.GetToken("WIN_ErrLoadFile", null), Text);
            }
        }

        private void menuItemProjectClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Events

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Reacts only to the Selecting action. The chosen tab is then fully refreshed with
            // ForceAlways; tabs not listed here, such as the result tab, are left alone.
            if (e.Action == TabControlAction.Selecting)  // select tab pages only for calculation when user selects
            {
                if (e.TabPage == tabPageLimits)
                {
                    UpdateLimitsTab(TabUpdateMode.ForceAlways);
                }
                else if (e.TabPage == tabPageDimension)
                {
                    UpdateDimensionTab(TabUpdateMode.ForceAlways);
                }
                else if (e.TabPage == tabPageTechData)
                {
                    UpdateTechDataTab(TabUpdateMode.ForceAlways);
                }
                else if (e.TabPage == tabPageInfo)
                {
                    UpdateInfoTab(TabUpdateMode.ForceAlways);
                }
                else if (e.TabPage == tabPageDocu)
                {
                    UpdateDocumentationTab(TabUpdateMode.ForceAlways);
                }
                else if (e.TabPage == tabPageTraining)
                {
                    UpdateTrainingTab(TabUpdateMode.ForceAlways);
                }
            }
        }

        private void ProjectForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Enter runs the calculation; with Shift, Ctrl or Alt held the key passes
            // through. Setting Handled stops further processing of the key.
            if (e.KeyCode == Keys.Return && !e.Shift && !e.Control && !e.Alt)
            {
                menuItemProjectCalculate_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the efficiency label for the current result. Example: with ModeEER on and
        /// CalcMethod ESEER it returns "ESEER: " followed by EERCoeff_s. Any other method, or
        /// ModeEER off, leaves it empty.
        /// </summary>
        private string GetEERInfo()
        {
            string eerInfo = "";

            if (calcMan.CurrentCalculation.Input.ModeEER)
            {
                if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.ESEER)
                {
                    eerInfo = "ESEER: " + calcMan.CurrentCalculation.Output.EERCoeff_s;
                }
                if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.IPLV)
                {
                    eerInfo = "IPLV: " + calcMan.CurrentCalculation.Output.EERCoeff_s;
                }
                if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.ISEER)
                {
                    eerInfo = "ISEER: " + calcMan.CurrentCalculation.Output.EERCoeff_s;
                }
                if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.SEPR)
                {
                    eerInfo = "SEPR: " + calcMan.CurrentCalculation.Output.EERCoeff_s;
                }
            }

            // special cases
            if (calcMan.CurrentCalculation.Input.ModulID == enModulID.CO2)
            {
                eerInfo = MyUser.GetToken("GLOB_COP_total", null) + ": " + calcMan.CurrentCalculation.Output.EERCoeff_s;
            }

            return eerInfo;
        }

        /// <summary>
        /// Returns "W: " plus the annual power consumption only for SEPR in EER mode; every other
        /// case gives an empty string.
        /// </summary>
        private string GetWAnnualInfo()          
        {
            string wEerInfo = "";

            if (calcMan.CurrentCalculation.Input.ModeEER)  // EER / SEPR
            {
                if (calcMan.CurrentCalculation.Input.CalcMethod == enCalcMethod.SEPR)
                {
                    wEerInfo = "W: " + calcMan.CurrentCalculation.Output.AnnualPowerConsum_s;
                }
            }
            return wEerInfo;
        }

        /// <summary>
        /// Toggles accessory mode. Entering it prepares default accessory input and picks an
        /// accessory kind from the module; leaving it hides the list and recalculates without
        /// accessories.
        /// </summary>
        private void toolBarButtonAccessories_Click(object sender, EventArgs e)
        {
            if (!calcMan.CurrentCalculation.Input.ModeACC)
            {
                calcMan.CurrentCalculation.Input.Acc_CapaVol = true;
                // Starts from the first result's capacity when a result exists; with no output or
                // an empty result list the capacity defaults to 10.0.
                if (calcMan.CurrentCalculation.Output != null && calcMan.CurrentCalculation.Output.CalcResList.Count > 0)
                {
                    calcMan.CurrentCalculation.Input.Acc_Capa = calcMan.CurrentCalculation.Output.CalcResList[0].Capacity;
                }
                else
                {
                    calcMan.CurrentCalculation.Input.Acc_Capa = 10.0;
                }
                calcMan.CurrentCalculation.Input.Acc_Vol = 100.0;
               
                
                switch (calcMan.CurrentCalculation.Input.ModulID)
                {
                    case enModulID.SHK:
                        calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.ExtFrequInverter;
                        break;
                    case enModulID.OHK:
                        calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.MotorCoupl;
                        break;
                    case enModulID.HS:
                    case enModulID.OS:
                        calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.OilSepar;
                        break;
                    case enModulID.HHK:
                        calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.LiqReceiverHoriz;
                        break;
                    case enModulID.CS:
                        string err_txt = "";
                        // For CS the water-cooled condenser is chosen only when the liquid
                        // temperature check passes; err_txt carries the reason otherwise.
                        if (calcMan.CurrentCalculation.CheckTempLiquWCC(out err_txt))
                        {
                            calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.WaterCooledCondenser;
                        }
                        else
                        {
                            calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.undefined;
                            // On a failed check, previous results are cleared and error 49 is put
                            // where the result tab reads it, then that tab is shown.
                            calcMan.CurrentCalculation.Output.ResMatrixOvw.Mx.Clear();
                            calcMan.CurrentCalculation.Output.ResMatrix.Mx.Clear();
                            string s = calcMan.CurrentCalculation.UserData.GetToken("Err_49", null) + ": " + err_txt + " [49]";
                            // In PAR mode the error goes to operating point 0. The loop starts at
                            // 1, so the other points' texts are blanked while the new message
                            // stays.
                            if (calcMan.CurrentCalculation.Input.ModePAR)
                            {
                                calcMan.CurrentCalculation.Output.FatalErrorNrOpPoint[0] = 49;
                                calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint[0] = s;
                                for (int i = 1; i < calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint.Count; i++)
                                {
                                    calcMan.CurrentCalculation.Output.FatalErrorTxtOpPoint[i] = "";
                                }
                            }
                            else
                            {
                                calcMan.CurrentCalculation.Output.FatalErrorNr = 49;
                                calcMan.CurrentCalculation.Output.FatalErrorTxt = s;
                            }
                            tabControl1.SelectedTab = tabPageResult;
                            UpdateResultTab(null);
                        }
                        break;
                    case enModulID.CO2:
                        calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.ExtFrequInverter;
                        break;
                    default:
                        calcMan.CurrentCalculation.Input.Acc_Kind = enAccKind.undefined;
                        break;
                }
                // An undefined kind, from the default branch or a failed CS check, means accessory
                // mode is not entered and the list stays hidden.
                if (calcMan.CurrentCalculation.Input.Acc_Kind != enAccKind.undefined)
                {
                    calcMan.CurrentCalculation.Input.ModeACC = true;
                    calcMan.CurrentCalculation.UpdateAccessories();
                    ShowAccessories();
                }
            }
            else
            {
                HideAccessories();
                calcMan.CurrentCalculation.Input.ModeACC = false;
                DoCalculation();
                UpdateTabPages(TabUpdateMode.Normal);
            }
            // Runs in both directions, so toolbar and menu reflect the new mode.
            UpdateMenuAndToolbar();
        }

        /// <summary>
        /// Does nothing if the list is already visible, so repeated calls do not re-initialize it.
        /// </summary>
        private void ShowAccessories()
        {
            if (!accessoryList.Visible)
            {
                accessoryList.Init(calcMan.CurrentCalculation);

                panelRightTop.Hide();
                accessoryList.Show();
                splitContainerRight.SplitterDistance = rightSplitterPosition;
                splitContainerRight.IsSplitterFixed = true;
                toolBarButtonAccIQ.Checked = menuItemViewAccessories.Checked = true;
                // While accessories are shown, the left input panel and the language, unit system
                // and country selectors are disabled. HideAccessories enables them again.
                panelLeft.Enabled = false;
                toolBarCbLanguage.Enabled = false;
                toolBarCbUnitSystem.Enabled = false;
                toolBarCbCountry.Enabled = false;
            }
        }

        /// <summary>
        /// Does nothing if the list is already hidden. It restores the top-right panel, the
        /// splitter layout and the controls that ShowAccessories disabled.
        /// </summary>
        private void HideAccessories()
        {
            if (accessoryList.Visible)
            {
                accessoryList.Hide();
                panelRightTop.Show();

                if (checkBoxMoreInfo.Checked)
                {
                    if (calcMan.CurrentCalculation.InheritedModule == enModulID.CO2)
                    {
                        splitContainerRight.SplitterDistance = rightSplitterPositionLast;
                        splitContainerRight.IsSplitterFixed = false;
                    }
                    else
                    {
                        splitContainerRight.SplitterDistance = rightSplitterPosition;
                    }
                }
                else
                {
                    // With more info unchecked, the top pane shrinks to the check box height and
                    // the splitter is locked.
                    splitContainerRight.SplitterDistance = checkBoxMoreInfo.Height;   // hug check box
                    splitContainerRight.IsSplitterFixed = true;
                }
                toolBarButtonAccIQ.Checked = menuItemViewAccessories.Checked = false;
                panelLeft.Enabled = true;
                // Puts the limits tab back at position 1 whenever it is missing from the tab
                // control.
                if (!tabControl1.TabPages.Contains(tabPageLimits))
                {
                    tabControl1.TabPages.Insert(1, tabPageLimits);
                }
                toolBarCbLanguage.Enabled = true;
                toolBarCbUnitSystem.Enabled = true;
                toolBarCbCountry.Enabled = true;
            }
        }

        private void menuItemOptions_Click(object sender, EventArgs e)
        {
            // OptionsForm is given MyUser itself, so the current options are copied into a
            // separate UserData first and compared against after the dialog closes.
            UserData oldUser = new UserData(Guid.Empty, "", "", "", "", null);
            oldUser.CopyOptions(MyUser);

            OptionsForm optionsform = new OptionsForm(MyUser, true);
            if (optionsform.ShowDialog() == DialogResult.OK)
            {
                bool accessoriesMode = calcMan.CurrentCalculation.Input.ModeACC;
                bool restartAccMode = false;

                // Unit system, language and country changes each mark the accessory view for a
                // restart; only a unit change also resets the calculation and starts a new
                // project.
                if (oldUser.Options.UnitSystem != MyOptions.UnitSystem)
                {
                    InitUnitSystemSelection();
                    calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= UILogic_LogicChangeBeginEvent;
                    calcMan.Reset();
                    calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;
                    toolBarButtonNew_Click(this, null);
                    restartAccMode = true;
                }

                if (oldUser.Options.Lang != MyOptions.Lang)
                {
                    SetCurrentLanguage(MyOptions.Lang.ToString()); // update UiLogic, InputPanel, UiInfo, etc.
                    restartAccMode = true;
                }
                if (oldUser.Options.CountryCode != MyOptions.CountryCode)
                {
                    InitCountryList();
                    restartAccMode = true;
                }
                // Runs after any accepted dialog, whether or not anything changed, to refresh the
                // input panel.
                calcMan.UILogic.UpdateAll(true);  // update input panel

                // When accessory mode was on, a restart clears ModeACC and hides the list. With no
                // restart the accessory result is only recalculated.
                if (accessoriesMode)
                {
                    if (restartAccMode)
                    {
                        calcMan.CurrentCalculation.Input.ModeACC = false;
                        HideAccessories();  // restart acc mode
                    }
                    else
                    {
                        DoCalculation();
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies the current options to the whole window: static texts, calculation, panels,
        /// tabs, menus and selectors. It also leaves the accessory view.
        /// </summary>
        public void OptionsChanged()
        {
            SetStaticText();

            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= UILogic_LogicChangeBeginEvent;
            // The handler is detached for this update and then re-attached to the calculation
            // current afterwards.
            calcMan.UpdateCurrentCalculation(true);
            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;

            CreateInputPanel(false);
            UpdateInfoPanel();
            UpdateTabPages(TabUpdateMode.ForceIfVisible);

            UpdateMenuAndToolbar();

            HideAccessories();  

            // noEvents covers only the three selector refills.
            noEvents = true;
            InitCountryList();
            InitLanguageSelection();
            InitUnitSystemSelection();
            noEvents = false;
        }

        private void menuItemWindowMain_Click(object sender, EventArgs e)
        {
            MainForm.Main.BringToFront();
        }

        private void menuItemWindowNew_Click(object sender, EventArgs e)
        {
            // The new project window starts with the same module as this one.
            MainForm.Main.OpenNewProject(calcMan.CurrentCalculation.InheritedModule);
        }

        /// <summary>
        /// Set in DragEnter when a usable project file is offered, consumed in DragDrop, and
        /// cleared on drop or leave.
        /// </summary>
        private string dropFile;                          // additional data

        /// <summary>
        /// The decision made in DragEnter, which DragOver repeats for every move.
        /// </summary>
        private DragDropEffects dragEffect = DragDropEffects.None;

        private void ProjectForm_DragEnter(object sender, DragEventArgs e)
        {
            dragEffect = DragDropEffects.None;
            dropFile = "";

            // Tries the standard file-drop format first, then "FileNameW" when that gives nothing.
            string[] dropList = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (dropList == null || dropList.Length == 0)
            {
                dropList = e.Data.GetData("FileNameW") as string[];
            }
            // Only the first dropped path counts, and only when its extension, compared in lower
            // case, is ".tordalio".
            if (dropList != null && dropList.Length >= 1 && Path.GetExtension(dropList[0]).ToLower() == ".tordalio")
            {
                dropFile = dropList[0];
                dragEffect = DragDropEffects.All;
            }
        }

        private void ProjectForm_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = dragEffect;
        }

        private void ProjectForm_DragDrop(object sender, DragEventArgs e)
        {
            // Loads only when DragEnter accepted the file; both fields are reset afterwards either
            // way.
            if (dragEffect != DragDropEffects.None && !string.IsNullOrWhiteSpace(dropFile))
            {
                LoadProjectFile(dropFile);
            }
            dragEffect = DragDropEffects.None;
            dropFile = "";
        }

        private void ProjectForm_DragLeave(object sender, EventArgs e)
        {
            dragEffect = DragDropEffects.None;
            dropFile = "";
        }

        private void panelResultHint_Resize(object sender, EventArgs e)
        {
            // A height of 0 leaves the height unlimited, so an auto-sized label wraps at the
            // panel's current width.
            labelResultHint.MaximumSize = new Size(panelResultHint.ClientSize.Width, 0);
        }

        private void toolBarButtonLotExport_Click(object sender, EventArgs e)
        {
            bool doIt = true;
            // Mode comes from the sender. menuItemLOTCalculation_Click forwards its own sender, so
            // it runs as a single-sheet export.
            allLotSheets = sender == menuItemLOTCalculationAll;

            // A single-sheet export is refused while Flags_PreselCapa is set.
            if (!allLotSheets && calcMan.CurrentCalculation.Input.Flags_PreselCapa)
            {
                MessageBox.Show("Please select a compressor type");
                return;
            }
            string path = "";

            if (!allLotSheets)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = MyUser.GetToken("WIN_FileFilterPDF", null);
                dlg.CheckPathExists = true;
                dlg.OverwritePrompt = true;
                dlg.DefaultExt = "pdf";
                // The suggested file name comes from the current calculation.
                dlg.FileName = calcMan.CurrentCalculation.CreatePdfFilename(true);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    path = dlg.FileName;
                }
                else
                {
                    doIt = false;
                }
            }
            else
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.Description = "Select Destination Directory";
                // The last chosen folder is offered again when it still exists and is saved to
                // settings on confirmation.
                if (Directory.Exists(Settings.Default.LastLotDir))
                {
                    dlg.SelectedPath = Settings.Default.LastLotDir;
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    path = dlg.SelectedPath;
                    Settings.Default.LastLotDir = dlg.SelectedPath;
                    Settings.Default.Save();
                    toolStripStatusLabel1.Text = "";
                    statusStrip1.Show();
                    this.Update();
                }
                else
                {
                    doIt = false;
                }
            }
            if (doIt)
            {
                // A separate LSH or LH calculation does the LOT work, so the current calculation
                // is not changed. Only series, refrigerant, compressor type and kind, and power
                // frequency are copied into it.
                CalculationBase c;

                Cursor = Cursors.WaitCursor;
                if (calcMan.CurrentCalculation.Input.ModulID == enModulID.LSH)
                {
                    c = new CalculationLSH(MyUser);
                }
                else
                {
                    c = new CalculationLH(MyUser);
                }
             
                c.Input.Series = calcMan.CurrentCalculation.Input.Series;
                c.Input.Refrigerant = calcMan.CurrentCalculation.Input.Refrigerant;
                c.Input.ComprType = calcMan.CurrentCalculation.Input.ComprType;
                c.Input.ComprKind = calcMan.CurrentCalculation.Input.ComprKind;
                c.Input.PowerFrequence = calcMan.CurrentCalculation.Input.PowerFrequence;
                
                // All-sheets mode collects every sheet into one document through the begin, add
                // and end events. Single mode writes each sheet on its own through
                // calc_CreateLotPdfEvent.
                if (allLotSheets)
                {
                    c.BeginLotPdfEvent += new EventHandler<CalculationBase.LotEventArgs>(calc_BeginLotPdfEvent);
                    c.CreateLotPdfEvent += new EventHandler<CalculationBase.LotEventArgs>(calc_AddLotPdfEvent);
                    c.EndLotPdfEvent += new EventHandler<CalculationBase.LotEventArgs>(calc_EndLotPdfEvent);
                }
                else
                {
                    c.CreateLotPdfEvent += new EventHandler<CalculationBase.LotEventArgs>(calc_CreateLotPdfEvent);
                }
                
                // Returns error text; an empty result means success.
                string err = c.CalculateLOT(allLotSheets, path);
                Cursor = Cursors.Default;

                if (!string.IsNullOrEmpty(err))
                {
                    MessageBox.Show(err);
                }
                else
                {
                    try
                    {
                        // On success the path is opened through the shell: the PDF in single mode,
                        // the folder in all-sheets mode. A failure to open it is ignored.
                        Process.Start(path);
                    }
                    catch 
                    {
                    }
                }
                
                // Hidden in both outcomes; it was shown only in folder mode.
                statusStrip1.Hide();
            }
        }

        /// <summary>
        /// Starts the combined LOT document, sets its three user title lines, and shows the target
        /// path in the status strip.
        /// </summary>
        void calc_BeginLotPdfEvent(object sender, CalculationBase.LotEventArgs e)
        {
            lotDocGen = new DocuGenerator();
            lotDocGen.UserTitle1 = "Example Cooling Ltd";
            lotDocGen.UserTitle2 = "1 Sample Street";
            lotDocGen.UserTitle3 = "00000 Sampletown";

            toolStripStatusLabel1.Text = e.Path;
            statusStrip1.Update();

            lotDocGen.BeginLotDocument(sender as CalculationBase);
        }

        void calc_AddLotPdfEvent(object sender, CalculationBase.LotEventArgs e)
        {
            try
            {
                // On failure e.Cancel is set after the message.
                lotDocGen.AddLotSheet(e.Data);
            }
            catch
            {
                MessageBox.Show("PDF creation error", this.Text);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the combined document to e.Path. If that fails, any partly written file is
        /// deleted. lotDocGen is cleared in every case.
        /// </summary>
        void calc_EndLotPdfEvent(object sender, CalculationBase.LotEventArgs e)
        {
            try
            {
                using (FileStream file = File.Create(e.Path))
                {
                    lotDocGen.EndLotDocument(file);
                    file.Close();

                    // A character set problem does not fail the export; the message says the PDF
                    // was produced in English.
                    if (lotDocGen.CharSetError)
                    {
                        MessageBox.Show("PDF creation in the selected language requires the font \"Arial Unicode MS\"\nPDF was created in English language instead", this.Text);
                    }
                }
            }
            catch
            {
                MessageBox.Show("PDF creation error", this.Text);
                e.Cancel = true;
                if (File.Exists(e.Path))
                {
                    File.Delete(e.Path);
                }
            }
            lotDocGen = null;
        }

        /// <summary>
        /// Writes one sheet to e.Path, using the raising calculation or, if the sender is not one,
        /// the current calculation. If CreatePDF returns false the file is deleted; exceptions are
        /// swallowed.
        /// </summary>
        void calc_CreateLotPdfEvent(object sender, CalculationBase.LotEventArgs e)
        {
            bool success = false;
            try
            {
                toolStripStatusLabel1.Text = e.Path;
                statusStrip1.Update();

                using (FileStream file = File.Create(e.Path))
                {
                    using (DocuGenerator document = new DocuGenerator())
                    {
                        document.UserTitle1 = "Example Cooling Ltd";
                        document.UserTitle2 = "1 Sample Street";
                        document.UserTitle3 = "00000 Sampletown";
                        CalculationBase calc = sender is CalculationBase ? sender as CalculationBase : calcMan.CurrentCalculation;
                        success = document.CreatePDF(calc, e.Data, file);
                        file.Close();

                        if (document.CharSetError)
                        {
                            MessageBox.Show("PDF creation in the selected language requires the font \"Arial Unicode MS\"\nPDF was created in English language instead", this.Text);
                        }
                    }
                }
                if (!success && File.Exists(e.Path))
                {
                    File.Delete(e.Path);
                }
            }
            catch (Exception)
            {
            }
        }

        private void menuItemLOTCalculation_Click(object sender, EventArgs e)
        {
            toolBarButtonLotExport_Click(sender, e);
        }

        /// <summary>
        /// Pairs with the detach in ProjectForm_FormClosing.
        /// </summary>
        private void ProjectForm_Load(object sender, EventArgs e)
        {
            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;
        }

        private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window size is stored in settings here, but this method does not call
            // Settings.Default.Save.
            Settings.Default.LastPrjWndSize = this.Size;
            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= UILogic_LogicChangeBeginEvent;
        }

        private void ProjectForm_Resize(object sender, EventArgs e)
        {
            Settings.Default.LastPrjWndSize = this.Size;
        }

        private void panelLeft_Layout(object sender, LayoutEventArgs e)
        {
        }

        private void panelLeft_Layout_1(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the info panel in step with the top pane's size.
        /// </summary>
        private void SplitContainerRight_Panel1_Resize(object sender, EventArgs e)
        {
            UpdateInfoPanel();
        }
        #endregion

        #region Documentation

        /// <summary>
        /// Non-null only between the begin and end LOT events of an all-sheets export.
        /// </summary>
        DocuGenerator lotDocGen;

        #endregion
    }
}
