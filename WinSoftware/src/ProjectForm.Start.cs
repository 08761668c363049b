using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalreVel;
using Tordalio;
using WinSoftware.Properties;

namespace WinSoftware
{
    /// <summary>
    /// The project window's start (constructor, fields, colours) and its input panel, selections and static texts.
    /// </summary>
    public partial class ProjectForm
    {
        #region fields

        /// <summary>
        /// While set, changes in the table range boxes neither write to the input nor start a
        /// calculation.
        /// </summary>
        private bool lockCalc;
        /// <summary>
        /// Sorted by key. When empty, the documentation tab shows only the "no type selected" row.
        /// That tab copies it before adding the TORNEVAN type, so this dictionary is never changed
        /// there.
        /// </summary>
        private SortedDictionary<string, string> differentCompressors = new SortedDictionary<string, string>();
        /// <summary>
        /// The tech data and dimension combo boxes both write this one field, so it holds whichever
        /// of them changed last.
        /// </summary>
        private string lastCompressorBoxSelection = "";
        private string lastCompressorBoxSelection2 = "";
        private string lastCompressorBoxSelectionNk = "";
        private string lastCompressorBoxSelectionEj = "";
        private string limitDiagramCompressor = "";
        private string limitDiagramCompressor_LT = "";
        private string limitDiagramCompressor_MT = "";
        private string limitDiagramCompressor_EJ = "";
        private CADDownloadLinksResultList cadlist;
        private string currentProcductImageFile = "";
        private string currentSchemaImageFile = "";
        private Bitmap currentSchemaImage;
        /// <summary>
        /// Completed calls UpdateLimitDiagram only when the outermost End is reached, so nested
        /// Begin/End pairs draw the limit diagram once.
        /// </summary>
        private readonly UpdateBracket _limitTabUpates = new UpdateBracket();
        private UILogicBase inputPanelLogic;                               // UILogic whose rows panelLeft shows
        private readonly List<UcInputRow> inputRows = new List<UcInputRow>();
        /// <summary>
        /// Guards LayoutInputPanel against re-entry, since SetBounds on the rows can raise
        /// panelLeft.Layout again.
        /// </summary>
        private bool layingOutInputPanel;

        /// <summary>
        /// GetTableStyle maps style names to these colours. Each name has its own field even where
        /// values match (HDLN1 and HDLN1_leg, STD and STD3), so one can be changed without touching
        /// the others.
        /// </summary>
        private readonly Color colorError = Color.FromArgb(255, 205, 205);
        private readonly Color colorFail = Color.FromArgb(255, 240, 190);
        private readonly Color colorGood = Color.FromArgb(215, 240, 215);
        private readonly Color colorMiniTool = Color.FromArgb(215, 230, 250);
        private readonly Color colorOPPNT = Color.FromArgb(190, 210, 235);
        private readonly Color colorDefault = Color.White;
        private readonly Color colorTableHdr = Color.FromArgb(215, 225, 240);
        private readonly Color colorTableHdr2 = Color.FromArgb(238, 243, 250);
        private readonly Color colorHDLN1 = Color.FromArgb(205, 218, 238);
        private readonly Color colorHDLN1_circ = Color.FromArgb(215, 228, 245);
        private readonly Color colorHDLN1_leg = Color.FromArgb(205, 218, 238);
        private readonly Color colorHDLN1_small = Color.FromArgb(222, 232, 245);
        private readonly Color colorHDLN2 = Color.FromArgb(228, 236, 247);
        private readonly Color colorHDLN2_circ = Color.FromArgb(235, 242, 250);
        private readonly Color colorHDLN2_leg = Color.FromArgb(228, 236, 247);
        private readonly Color colorHDLN2_small = Color.FromArgb(240, 245, 251);
        private readonly Color colorHDLN2_sys = Color.FromArgb(236, 232, 245);
        private readonly Color colorSTD = Color.White;
        private readonly Color colorSTD_circ = Color.FromArgb(248, 250, 253);
        private readonly Color colorSTD_circ2 = Color.FromArgb(248, 250, 253);
        private readonly Color colorSTD_cr = Color.FromArgb(250, 250, 245);
        private readonly Color colorSTD_leg = Color.FromArgb(245, 245, 245);
        private readonly Color colorSTD_sys = Color.FromArgb(246, 244, 250);
        private readonly Color colorSTD3 = Color.White;
        private readonly Color colorSTD3_circ = Color.FromArgb(248, 250, 253);
        private readonly Color colorSTD3_circ2 = Color.FromArgb(248, 250, 253);
        private readonly Color colorSTD3_cr = Color.FromArgb(250, 250, 245);
        private readonly Color colorSTD3_leg = Color.FromArgb(245, 245, 245);
        private readonly Color colorSTD3_sys = Color.FromArgb(246, 244, 250);
        /// <summary>
        /// Created in the constructor from the form's font family, after InitializeComponent has
        /// set that font.
        /// </summary>
        private Font fontTableHdr2Bold;
        private Font fontTableSmall;
        private Font fontTableSmallBold;

        #endregion

        /// <summary>
        /// Project window for the current calculation of the calculation manager.
        /// </summary>
        public ProjectForm(CalculationManager calcMan)
        {
            this.calcMan = calcMan;
            // The combo boxes filled below set SelectedIndex, which raises their handlers. The
            // handlers check noEvents, so setup does not trigger language, unit or country
            // switches.
            noEvents = true;
            InitializeComponent();
            // A saved size below 800x600, including an unset one, keeps the designer size.
            Size lastSize = Settings.Default.LastPrjWndSize;
            if (lastSize.Width >= 800 && lastSize.Height >= 600)
            {
                Size = lastSize;
            }
            fontTableSmall = new Font(Font.FontFamily, 8.25f);
            fontTableSmallBold = new Font(fontTableSmall, FontStyle.Bold);
            fontTableHdr2Bold = new Font(Font.FontFamily, 9f, FontStyle.Bold);
            // Hooked before any update so the first limit bracket already draws.
            _limitTabUpates.Completed += UpdateLimitDiagram;

            // Hidden at start; it shares Panel1 with the other right-hand content.
            accessoryList = new UcAccList { Dock = DockStyle.Fill, Visible = false };
            accessoryList.ResultChanged += (s, compr) => { UpdateTabPages(TabUpdateMode.ForceIfVisible); UpdateResultTab(compr); };   // the tabs' update empties the grid in accessory mode
            splitContainerRight.Panel1.Controls.Add(accessoryList);
            CreateModelSelectionControl();
            panelLeft.Controls.Add(modelSelection);
            // Every layout pass places the module selection and rows by hand, because the rows are
            // not docked.
            panelLeft.Layout += (s, e) => LayoutInputPanel();

            // The five range boxes share one handler, which tells them apart by sender.
            foreach (ComboBox box in new[] { tableView.CbT0Start, tableView.CbT0Step, tableView.CbTc1, tableView.CbTc2, tableView.CbTc3 })
            {
                box.SelectedIndexChanged += TableView_RangeChanged;
            }
            // CurrentCalculation is read at click time, so the export uses the calculation current
            // then, not the one at construction.
            tableView.LegendLink.LinkClicked += (s, e) => SaveCsvFile(calcMan.CurrentCalculation.CSVExportCapTab());
            tableView.LegendLinkImg.Click += (s, e) => SaveCsvFile(calcMan.CurrentCalculation.CSVExportCapTab());
            tableView.PolynomLink.LinkClicked += (s, e) => SaveCsvFile(calcMan.CurrentCalculation.CSVExportPolynom());
            tableView.PolynomLinkImg.Click += (s, e) => SaveCsvFile(calcMan.CurrentCalculation.CSVExportPolynom());

            // rightSplitterPositionLast is what the "more info" box restores for CO2. Both start
            // at 270.
            rightSplitterPosition = rightSplitterPositionLast = 270;
            splitContainerRight.SplitterDistance = rightSplitterPosition;

            // Selections and texts are filled before the input panel and tabs, all while noEvents
            // is still set.
            InitLanguageSelection();
            InitUnitSystemSelection();
            InitCountryList();
            SetStaticText();
            CreateInputPanel(false);
            ShowTableView();
            UpdateInfoPanel();
            UpdateTabPages(TabUpdateMode.ForceIfVisible);
            UpdateMenuAndToolbar();
            // From here on, user changes reach the handlers.
            noEvents = false;
        }

        #region input panel

        /// <summary>
        /// Builds the rows of the current UILogic in panelLeft (below the module selection) and connects their events.
        /// </summary>
        private void CreateInputPanel(bool keepScrollPosition)
        {
            // Read before the rows are removed, since removing them can change the scroll
            // position.
            Point scroll = panelLeft.AutoScrollPosition;
            panelLeft.SuspendLayout();
            // Old rows are unhooked and disposed, so they stop reacting to elements of the
            // previous UILogic.
            foreach (UcInputRow row in inputRows)
            {
                row.Unhook();
                panelLeft.Controls.Remove(row);
                row.Dispose();
            }
            inputRows.Clear();
            // Null only on the first call. Later calls detach from the UILogic the panel showed
            // until now.
            if (inputPanelLogic != null)
            {
                inputPanelLogic.LogicChangeEvent -= CurrentUILogic_LogicChangeEvent;
            }

            // Re-read every time, because a module change or reset replaces the calculation and
            // its UILogic.
            inputPanelLogic = calcMan.CurrentCalculation.UILogic;
            inputPanelLogic.LogicChangeEvent += CurrentUILogic_LogicChangeEvent;
            foreach (InputElement element in inputPanelLogic.InputElements)
            {
                // Null elements get no row.
                if (element != null)
                {
                    UcInputRow row = new UcInputRow(element);
                    row.InfoButton += InputData_InfoButton;
                    row.PlayButton += InputData_PlayButton;
                    row.Hook();
                    inputRows.Add(row);
                    panelLeft.Controls.Add(row);
                }
            }
            // ResumeLayout(true) runs one layout pass, which places all new rows through
            // LayoutInputPanel.
            panelLeft.ResumeLayout(true);
            if (keepScrollPosition)
            {
                // AutoScrollPosition reads back negative but is set with positive values. A panel
                // scrolled 120 down reads (0,-120) and is restored with (0,120).
                panelLeft.AutoScrollPosition = new Point(-scroll.X, -scroll.Y);
            }
        }

        /// <summary>
        /// Module selection, then the shown rows one below the other, over the panel's width.
        /// </summary>
        private void LayoutInputPanel()
        {
            if (layingOutInputPanel)
            {
                return;
            }
            layingOutInputPanel = true;
            try
            {
                int x = panelLeft.Padding.Left;
                // AutoScrollPosition.Y is zero or negative, so rows start above the visible area
                // by the scrolled amount.
                int y = panelLeft.AutoScrollPosition.Y + panelLeft.Padding.Top;
                // Room for the scroll bar is always kept. Example: width 300, padding 4+4, scroll
                // bar 17 gives 300-8-17-4 = 271.
                int width = panelLeft.Width - panelLeft.Padding.Horizontal - SystemInformation.VerticalScrollBarWidth - 4;   // room for the scroll bar
                if (modelSelection != null)
                {
                    modelSelection.SetBounds(x, y, width, modelSelection.Height);
                    y += modelSelection.Height;
                }
                foreach (UcInputRow row in inputRows)
                {
                    // Hidden rows take no space, so the rows below move up; the hidden rows keep
                    // their old bounds.
                    if (row.Element.IsVisible)
                    {
                        row.SetBounds(x, y, width, row.Height);
                        y += row.Height;
                    }
                }
            }
            finally
            {
                layingOutInputPanel = false;
            }
        }

        /// <summary>
        /// SuspendLayout now, and ResumeLayout through BeginInvoke, which runs after the current
        /// message, so after the change is done.
        /// </summary>
        private void UILogic_LogicChangeBeginEvent(object sender, EventArgs e)
        {
            // many rows change at once: lay the panel out once, when the change is through
            if (IsHandleCreated)
            {
                panelLeft.SuspendLayout();
                BeginInvoke((MethodInvoker)(() => panelLeft.ResumeLayout(true)));
            }
        }

        private void modelSelection_ModuleChanged(object sender, EventArgs e)
        {
            // Module changes made while noEvents is set, as in the constructor or a language
            // switch, do not replace the calculation.
            if (noEvents)
            {
                return;
            }
            // Detached before SetCurrentModule replaces the UILogic and attached to the new one
            // after, so only the current logic raises the begin event.
            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= UILogic_LogicChangeBeginEvent;
            // another module: a new calculation filled with the module's defaults (the loaded project's module is already current)
            calcMan.SetCurrentModule(modelSelection.SelectedModule, modelSelection.SelectedModule != calcMan.CurrentCalculation.InheritedModule);
            calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;
            // Same sequence as the constructor, then a calculation with the new module's inputs.
            HideAccessories();
            SetStaticText();
            CreateInputPanel(false);
            ShowTableView();
            UpdateInfoPanel();
            UpdateTabPages(TabUpdateMode.ForceIfVisible);
            UpdateMenuAndToolbar();
            DoCalculation();
        }

        /// <summary>
        /// Selects a compressor type (link or larger/smaller arrow in the result) and calculates with it.
        /// The link holds the type, for some modules followed by '|' and further values.
        /// </summary>
        private void ChangeCompressor(string link)
        {
            // Only the part before the first '|' is used; a link without '|' is used whole.
            // "T1|2|x" gives "T1".
            string type = link.Split('|')[0];
            InputElement element = calcMan.UILogic.FindElement(UILogicBase.InputID.ComprType);
            if (element != null)
            {
                // Field 0 is set to true before field 1 gets the type.
                element.SetField(0, true);
                InputComboBox types = element.Fields[1] as InputComboBox;
                foreach (ComboBoxElement item in types.Elements)
                {
                    // If no item matches, field 1 keeps its previous type, and the calculation
                    // still runs.
                    if (item.value as string == type)
                    {
                        element.SetField(1, item);
                        break;
                    }
                }
            }
            else
            {
                // Without a ComprType element, the type goes straight into the input without being
                // checked against any list.
                calcMan.CurrentCalculation.Input.ComprType = type;
            }
            DoCalculation();
        }

        private void TableView_RangeChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while a box is cleared or refilled.
            if (lockCalc || noEvents || ((ComboBox)sender).SelectedItem == null)
            {
                return;
            }
            CalculationInput input = calcMan.CurrentCalculation.Input;
            // The items must be boxed doubles; any other item type fails this cast.
            double value = (double)((ComboBox)sender).SelectedItem;
            if (sender == tableView.CbT0Start)
            {
                input.CapTab_Temp0_Start = value;
            }
            else if (sender == tableView.CbT0Step)
            {
                input.CapTab_Temp0_Step = value;
            }
            else
            {
                List<double> tc = input.CapTab_TempCond;
                // Any sender other than the start and step boxes is taken as a condensing
                // temperature box: Tc1 to 0, Tc2 to 1, otherwise 2.
                int index = sender == tableView.CbTc1 ? 0 : sender == tableView.CbTc2 ? 1 : 2;
                // CapTab_TempCond can hold fewer than three values. Then the box's value is
                // dropped, but the calculation still runs.
                if (index < tc.Count)
                {
                    tc[index] = value;
                }
            }
            DoCalculation();
        }

        #endregion

        #region menu, toolbar, selections, texts

        /// <summary>
        /// Enabled and checked states of the menu and tool bar from the current calculation.
        /// </summary>
        private void UpdateMenuAndToolbar()
        {
            CalculationBase calc = calcMan.CurrentCalculation;
            // Each menu item and its tool bar button share one enabled state and one checked
            // state. Enabled depends on GetIconEnabledStatus for MyUser.
            toolBarButtonParallel.Enabled = menuItemViewParallel.Enabled = calc.GetIconEnabledStatus(enIcon.parallel, MyUser);
            toolBarButtonParallel.Checked = menuItemViewParallel.Checked = calc.Input.ModePAR;
            toolBarButtonTable.Enabled = menuItemViewTable.Enabled = calc.GetIconEnabledStatus(enIcon.captab, MyUser);
            toolBarButtonTable.Checked = menuItemViewTable.Checked = calc.Input.CurrTabView == enTabView.TAB;
            toolBarButtonSeason.Enabled = menuItemViewSeason.Enabled = calc.GetIconEnabledStatus(enIcon.eer, MyUser);
            toolBarButtonSeason.Checked = menuItemViewSeason.Checked = calc.Input.ModeEER;
            toolBarButtonAccessories.Enabled = toolBarButtonAccIQ.Enabled = menuItemViewAccessories.Enabled = calc.GetIconEnabledStatus(enIcon.Accessories, MyUser);
            toolBarButtonAccessories.Checked = toolBarButtonAccIQ.Checked = menuItemViewAccessories.Checked = calc.Input.ModeACC;
            toolBarButtonOpen.Enabled = toolBarButtonSave.Enabled = menuItemProjectOpen.Enabled = menuItemProjectSave.Enabled
                = calc.GetIconEnabledStatus(enIcon.projectOpenSave, MyUser);
            menuItemProjectCalculate.Enabled = calc.GetIconEnabledStatus(enIcon.calculate, MyUser);
            toolBarButtonLotExport.Enabled = menuItemLOTCalculation.Enabled = calc.GetIconEnabledStatus(enIcon.lot, MyUser);
            menuItemLOTCalculationAll.Enabled = calc.GetIconEnabledStatus(enIcon.lotMulti, MyUser);
        }

        /// <summary>
        /// Switches the language: texts, selections, module list, input rows and tabs in the new language.
        /// </summary>
        private void SetCurrentLanguage(string lang)
        {
            // Set first, since every text, list and token fetched below uses the new language.
            MyOptions.Lang = Converter.Lang(lang);
            // The caller's noEvents is restored afterwards. The refills set SelectedIndex, which
            // would otherwise re-enter the selection handlers.
            bool events = noEvents;
            noEvents = true;
            SetStaticText();
            InitLanguageSelection();
            InitUnitSystemSelection();
            InitCountryList();
            CreateModelSelectionControl();
            noEvents = events;
            // The logic is refreshed before the panel is rebuilt, so the rows are created from the
            // updated elements.
            calcMan.UILogic.UpdateAll(false);
            // Rebuilt in place, keeping the scroll position.
            CreateInputPanel(true);
            UpdateInfoPanel();
            UpdateTabPages(TabUpdateMode.ForceIfVisible);
        }

        private void InitLanguageSelection()
        {
            // Cleared first so a refill after a language switch does not duplicate entries. With
            // no matching key, nothing is selected.
            toolBarCbLanguage.Items.Clear();
            foreach (KeyValuePair<string, string> lang in MyOptions.GetLanguageList(MyOptions.Lang))
            {
                int index = toolBarCbLanguage.Items.Add(new ComboBoxItem<string>(lang.Value, lang.Key));
                if (lang.Key == MyOptions.Lang.ToString())
                {
                    toolBarCbLanguage.SelectedIndex = index;
                }
            }
        }

        private void InitUnitSystemSelection()
        {
            toolBarCbUnitSystem.Items.Clear();
            toolBarCbUnitSystem.Items.Add(new ComboBoxItem<enUnitSystem>(MyUser.GetToken("WIN_UnitSI", "SI (metric)"), enUnitSystem.SI));
            toolBarCbUnitSystem.Items.Add(new ComboBoxItem<enUnitSystem>(MyUser.GetToken("WIN_UnitIP", "IP (imperial)"), enUnitSystem.IP));
            // Any unit system other than IP selects SI.
            toolBarCbUnitSystem.SelectedIndex = MyOptions.UnitSystem == enUnitSystem.IP ? 1 : 0;
        }

        private void InitCountryList()
        {
            toolBarCbCountry.Items.Clear();
            foreach (CountryList.CountryData country in MyOptions.GetCountryList(MyOptions.Lang).Data)
            {
                int index = toolBarCbCountry.Items.Add(new ComboBoxItem<string>(country.Name, country.Code));
                if (country.Code == MyOptions.CountryCode)
                {
                    toolBarCbCountry.SelectedIndex = index;
                }
            }
        }

        private void toolBarCbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem<string> item = toolBarCbLanguage.SelectedItem as ComboBoxItem<string>;
            // Reselecting the current language does nothing. The options are stored only after the
            // switch.
            if (!noEvents && item != null && item.Tag != MyOptions.Lang.ToString())
            {
                SetCurrentLanguage(item.Tag);
                OptionsForm.Store(MyUser);
            }
        }

        private void toolBarCbUnitSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem<enUnitSystem> item = toolBarCbUnitSystem.SelectedItem as ComboBoxItem<enUnitSystem>;
            if (!noEvents && item != null && item.Tag != MyOptions.UnitSystem)
            {
                MyOptions.UnitSystem = item.Tag;
                // Reset replaces the calculation, so the begin handler moves to the new UILogic as
                // in a module change. Then a new project starts in the new units.
                calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent -= UILogic_LogicChangeBeginEvent;
                calcMan.Reset();
                calcMan.CurrentCalculation.UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;
                toolBarButtonNew_Click(this, null);
                OptionsForm.Store(MyUser);
            }
        }

        private void toolBarCbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem<string> item = toolBarCbCountry.SelectedItem as ComboBoxItem<string>;
            if (!noEvents && item != null && item.Tag != MyOptions.CountryCode)
            {
                MyOptions.CountryCode = item.Tag;
                calcMan.UILogic.UpdateAll(true);
                OptionsForm.Store(MyUser);
            }
        }

        /// <summary>
        /// Texts of the window in the user's language.
        /// </summary>
        private void SetStaticText()
        {
            string module;
            // If the module has no entry, module stays null and the title ends in "TORDALIO - ".
            calcMan.CurrentCalculation.GetListOfCalcModules().TryGetValue(calcMan.CurrentCalculation.InheritedModule, out module);
            Text = "TORDALIO - " + module;

            menuItemProject.Text = MyUser.GetToken("WIN_MenuProject", "Project");
            menuItemProjectNew.Text = toolBarButtonNew.Text = MyUser.GetToken("WIN_New", "New");
            menuItemProjectOpen.Text = MyUser.GetToken("WIN_Open", "Open") + "...";
            toolBarButtonOpen.Text = MyUser.GetToken("WIN_Open", "Open");
            menuItemProjectSave.Text = MyUser.GetToken("WIN_Save", "Save") + "...";
            toolBarButtonSave.Text = MyUser.GetToken("WIN_Save", "Save");
            menuItemProjectCalculate.Text = MyUser.GetToken("WIN_Calculate", "Calculate");
            // Tokens without a default text.
            menuItemProjectPdf.Text = MyUser.GetToken("WIN_CreatePDF") + "...";
            menuItemProjectPrint.Text = MyUser.GetToken("PAR_Print") + "...";
            menuItemProjectPrintPreview.Text = MyUser.GetToken("WIN_PrintPreview", "Print preview") + "...";
            menuItemLOTCalculation.Text = MyUser.GetToken("WIN_LOTSheet", "LOT sheet") + "...";
            menuItemLOTCalculationAll.Text = MyUser.GetToken("WIN_LOTSheetsAll", "All LOT sheets") + "...";
            menuItemProjectClose.Text = MyUser.GetToken("WIN_Close", "Close");
            menuItemView.Text = MyUser.GetToken("WIN_MenuView", "View");
            menuItemViewParallel.Text = toolBarButtonParallel.ToolTipText = MyUser.GetToken("WIN_ViewParallel", "Parallel compounding");
            menuItemViewTable.Text = toolBarButtonTable.ToolTipText = MyUser.GetToken("Drk_LTab");
            menuItemViewSeason.Text = toolBarButtonSeason.ToolTipText = MyUser.GetToken("WIN_ViewSeason", "Seasonal efficiency");
            menuItemViewAccessories.Text = toolBarButtonAccessories.ToolTipText = toolBarButtonAccIQ.ToolTipText = MyUser.GetToken("Acc_Acc");
            menuItemExtras.Text = MyUser.GetToken("WIN_MenuExtras", "Extras");
            menuItemOptions.Text = MyUser.GetToken("WIN_Options", "Options") + "...";
            menuItemWindow.Text = MyUser.GetToken("WIN_MenuWindow", "Window");
            menuItemWindowMain.Text = MyUser.GetToken("WIN_WindowMain", "Main window");
            menuItemWindowNew.Text = MyUser.GetToken("WIN_WindowNew", "New window");
            menuItemAbout.Text = MyUser.GetToken("WIN_About", "About") + "...";
            // Fixed, untranslated labels.
            toolBarButtonPdfExport.Text = "PDF";
            toolBarButtonLotExport.Text = "LOT";
            checkBoxMoreInfo.Text = MyUser.GetToken("WIN_MoreInfo", "More information");

            tabPageResult.Text = MyUser.GetToken("PAR_Res");
            tabPageLimits.Text = MyUser.GetToken("WEB_Limits");
            tabPageTechData.Text = MyUser.GetToken("Dat_TDat");
            tabPageDimension.Text = MyUser.GetToken("WIN_TabDimensions", "Dimensions");
            tabPageDocu.Text = MyUser.GetToken("PAR_Doku");
            tabPageInfo.Text = MyUser.GetToken("WIN_TabInfo", "Info");
            tabPageTraining.Text = MyUser.GetToken("WIN_TabTraining", "Training");
            labelNoDiagram.Text = MyUser.GetToken("Dat_Err1");
            labelDimTitleDrawings.Text = MyUser.GetToken("WIN_CADDownloads", "CAD downloads");
        }

        #endregion

        /// <summary>A picture file named by a program path (Windows separators: Mono's GDI+ opens the path as given).</summary>
        private static Bitmap LoadBitmap(string file)
        {
            // A GDI+ bitmap loaded from a file keeps that file open until the bitmap is disposed.
            return new Bitmap(file.Replace('\\', System.IO.Path.DirectorySeparatorChar));
        }

        /// <summary>Puts a cell of another kind in place of a row's cell (Mono's cell collection inserts on assignment).</summary>
        private static void ReplaceCell(DataGridViewRow row, int index, DataGridViewCell cell)
        {
            row.DataGridView.CurrentCell = null;    // Mono renumbers a replaced current cell and keeps pointing at it
            row.Cells[index] = cell;
            // If the assignment inserted the new cell, the old one now sits at index+1 and is
            // removed. When the cell is replaced instead, the count already equals ColumnCount.
            if (row.Cells.Count > row.DataGridView.ColumnCount)
            {
                row.Cells.RemoveAt(index + 1);
            }
        }

        #region CO2 info panel

        /// <summary>
        /// CO2 systems: product image of the first compressor, the system schema with its state points and the
        /// refrigerant's pressure-enthalpy chart with the stages named in the legends.
        /// </summary>
        private void UpdateCO2SchemaAndPhDiagram()
        {
            CalculationCO2 co2 = calcMan.CurrentCalculation as CalculationCO2;
            // Returns for other calculations or a collapsed panel; nothing shown is cleared then.
            if (co2 == null || !checkBoxMoreInfo.Checked)
            {
                return;
            }
            try
            {
                string file = co2.GetProductImg(false);
                // Reloaded only when the file name changes and the file exists; a missing file
                // keeps the previous image. On failure the image is cleared, and the stored name
                // stays, so the next call tries again.
                if (file != currentProcductImageFile && System.IO.File.Exists(file))
                {
                    pictureBoxProductImage.Image = LoadBitmap(file);
                    currentProcductImageFile = file;
                }
            }
            catch (Exception)
            {
                pictureBoxProductImage.Image = null;
            }

            // At least 100 px, and never taller than the picture box. Example: Panel1 270, check
            // box 24 gives 236.
            int height = Math.Max(100, splitContainerRight.Panel1.Height - checkBoxMoreInfo.Height - 10);
            pictureBoxSchemaDrawing.Image = co2.CreateSchemaPicture(pictureBoxSchemaDrawing.Width, Math.Min(height, pictureBoxSchemaDrawing.Height));

            PHDiagram chart = new PHDiagram(MyOptions.UnitSystem == enUnitSystem.IP, co2.Input.CO2EjectorEnabled);
            pictureBoxThDiagram.Image = chart.Draw(pictureBoxThDiagram.Width, pictureBoxThDiagram.Height,
                co2.GetPhDiagramData(enCO2Step.MT), co2.GetPhDiagramData(enCO2Step.LT), co2.GetPhDiagramData(enCO2Step.PA));
            labelLegendLeft.Text = co2.GetCO2StepName(enCO2Step.MT);
            // The legend labels take the chart's stage colours, so each name matches its curve.
            labelLegendLeft.ForeColor = chart.MTColor;
            labelLegendRight.Text = co2.GetCO2StepName(enCO2Step.LT);
            labelLegendRight.ForeColor = chart.LTColor;
            pictureBoxThDiagram.Visible = labelLegendLeft.Visible = labelLegendRight.Visible = true;
        }

        #endregion

        /// <summary>
        /// Counts nested Begin/End pairs; Completed is raised when the outermost End is reached.
        /// </summary>
        private sealed class UpdateBracket
        {
            private int depth;

            public event EventHandler Completed;

            public void Begin()
            {
                depth++;
            }

            public void End()
            {
                // An End without a matching Begin is ignored. Completed fires only when depth goes
                // from 1 to 0.
                if (depth > 0 && --depth == 0 && Completed != null)
                {
                    Completed(this, EventArgs.Empty);
                }
            }
        }
    }
}
