namespace WinSoftware
{
    partial class ProjectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuItemProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemProjectCalculate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLOTCalculation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLOTCalculationAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProjectSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemProjectClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewParallel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewSeason = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewAccessories = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowMain = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBarButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolBarSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButtonPdfExport = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonLotExport = new System.Windows.Forms.ToolStripButton();
            this.toolBarSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButtonParallel = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonTable = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonSeason = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonAccessories = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonAccIQ = new System.Windows.Forms.ToolStripButton();
            this.toolBarSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarCbLanguage = new System.Windows.Forms.ToolStripComboBox();
            this.toolBarCbUnitSystem = new System.Windows.Forms.ToolStripComboBox();
            this.toolBarCbCountry = new System.Windows.Forms.ToolStripComboBox();
            this.toolBarSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButtonAbout = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.panelRight = new System.Windows.Forms.Panel();
            this.tableView = new WinSoftware.UcTableView();
            this.splitContainerRight = new System.Windows.Forms.SplitContainer();
            this.panelRightTop = new System.Windows.Forms.Panel();
            this.flowLayoutPanelInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBoxProductImage = new System.Windows.Forms.PictureBox();
            this.pictureBoxSchemaDrawing = new System.Windows.Forms.PictureBox();
            this.labelLegendLeft = new System.Windows.Forms.Label();
            this.pictureBoxThDiagram = new System.Windows.Forms.PictureBox();
            this.labelLegendRight = new System.Windows.Forms.Label();
            this.checkBoxMoreInfo = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageResult = new System.Windows.Forms.TabPage();
            this.dataGridViewResult = new System.Windows.Forms.DataGridView();
            this.panelResultOverview = new System.Windows.Forms.FlowLayoutPanel();
            this.resultLink1 = new System.Windows.Forms.LinkLabel();
            this.resultLink2 = new System.Windows.Forms.LinkLabel();
            this.resultLabel1 = new System.Windows.Forms.Label();
            this.resultLabel2 = new System.Windows.Forms.Label();
            this.panelResultHint = new System.Windows.Forms.Panel();
            this.labelResultHint = new System.Windows.Forms.Label();
            this.tabPageLimits = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelNoDiagram = new System.Windows.Forms.Label();
            this.flowLayoutPanelLimitsOverview = new System.Windows.Forms.FlowLayoutPanel();
            this.limitDiagramOvr = new GalreVel.LimitDiagram();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLimitsHdLn = new System.Windows.Forms.Label();
            this.comboBoxLimitsCompr = new System.Windows.Forms.ComboBox();
            this.comboBoxLimitsPower = new System.Windows.Forms.ComboBox();
            this.panelLimits = new System.Windows.Forms.FlowLayoutPanel();
            this.limitErrorText = new System.Windows.Forms.Label();
            this.limitHintText = new System.Windows.Forms.Label();
            this.limitLegend = new System.Windows.Forms.Label();
            this.limitDiagram = new GalreVel.LimitDiagram();
            this.flowLayoutPanelTK = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLimitsTk = new System.Windows.Forms.Label();
            this.comboBoxLimitsCompr_LT = new System.Windows.Forms.ComboBox();
            this.comboBoxLimitsPower_LT = new System.Windows.Forms.ComboBox();
            this.panelLimitsTk = new System.Windows.Forms.FlowLayoutPanel();
            this.limitErrorTextTk = new System.Windows.Forms.Label();
            this.limitHintTextTk = new System.Windows.Forms.Label();
            this.limitLegendTk = new System.Windows.Forms.Label();
            this.limitDiagramTk = new GalreVel.LimitDiagram();
            this.flowLayoutPanelNk = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLimitsNk = new System.Windows.Forms.Label();
            this.comboBoxLimitsCompr_MT = new System.Windows.Forms.ComboBox();
            this.comboBoxLimitsPower_MT = new System.Windows.Forms.ComboBox();
            this.panelLimitsNk = new System.Windows.Forms.FlowLayoutPanel();
            this.limitErrorTextNk = new System.Windows.Forms.Label();
            this.limitHintTextNk = new System.Windows.Forms.Label();
            this.limitLegendNk = new System.Windows.Forms.Label();
            this.limitDiagramNk = new GalreVel.LimitDiagram();
            this.flowLayoutPanelEj = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLimitsEj = new System.Windows.Forms.Label();
            this.comboBoxLimitsCompr_EJ = new System.Windows.Forms.ComboBox();
            this.comboBoxLimitsPower_EJ = new System.Windows.Forms.ComboBox();
            this.panelLimitsEj = new System.Windows.Forms.FlowLayoutPanel();
            this.limitErrorTextEj = new System.Windows.Forms.Label();
            this.limitHintTextEj = new System.Windows.Forms.Label();
            this.limitDiagramEj = new GalreVel.LimitDiagram();
            this.tabPageTechData = new System.Windows.Forms.TabPage();
            this.dataGridViewTechData = new System.Windows.Forms.DataGridView();
            this.columnTechDataLegend = new GalreVel.DataGridViewTextBoxColumnEx();
            this.columnTechDataValue = new GalreVel.DataGridViewTextBoxColumnEx();
            this.flowLayoutPanelTechDataHead = new System.Windows.Forms.FlowLayoutPanel();
            this.labelTechDataHdLn = new System.Windows.Forms.Label();
            this.comboBoxTechDataCompr = new System.Windows.Forms.ComboBox();
            this.tabPageDimension = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelDim = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelDimHead = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBoxDimCompr = new System.Windows.Forms.ComboBox();
            this.comboBoxDimDraw = new System.Windows.Forms.ComboBox();
            this.labelHintDim = new System.Windows.Forms.Label();
            this.pictureBoxDim = new System.Windows.Forms.PictureBox();
            this.dataGridViewLegend = new System.Windows.Forms.DataGridView();
            this.columnLegendPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLegendText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelDimTitleDrawings = new System.Windows.Forms.Label();
            this.dataGridViewDim = new System.Windows.Forms.DataGridView();
            this.columnDimFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDimFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDimSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDimDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDimTypes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.webInfo = new System.Windows.Forms.WebBrowser();
            this.tabPageDocu = new System.Windows.Forms.TabPage();
            this.dataGridViewDoc = new System.Windows.Forms.DataGridView();
            this.columnDocCode = new GalreVel.DataGridViewTextBoxColumnEx();
            this.columnDocFormat = new GalreVel.DataGridViewTextBoxColumnEx();
            this.columnDocLang = new GalreVel.DataGridViewTextBoxColumnEx();
            this.columnDocTitle = new GalreVel.DataGridViewTextBoxColumnEx();
            this.labelDocuHdLn = new System.Windows.Forms.Label();
            this.tabPageTraining = new System.Windows.Forms.TabPage();
            this.webTraining = new System.Windows.Forms.WebBrowser();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.splitContainerRight.Panel1.SuspendLayout();
            this.splitContainerRight.Panel2.SuspendLayout();
            this.splitContainerRight.SuspendLayout();
            this.panelRightTop.SuspendLayout();
            this.flowLayoutPanelInfo.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.panelResultOverview.SuspendLayout();
            this.panelResultHint.SuspendLayout();
            this.tabPageLimits.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.tabPageTechData.SuspendLayout();
            this.tabPageDimension.SuspendLayout();
            this.flowLayoutPanelDim.SuspendLayout();
            this.tabPageDocu.SuspendLayout();
            this.SuspendLayout();
            //
            // names of the menu and tool bar items
            //
            this.menuItemProject.Name = "menuItemProject";
            this.menuItemProjectNew.Name = "menuItemProjectNew";
            this.menuItemProjectOpen.Name = "menuItemProjectOpen";
            this.menuItemProjectSave.Name = "menuItemProjectSave";
            this.menuItemProjectSep1.Name = "menuItemProjectSep1";
            this.menuItemProjectCalculate.Name = "menuItemProjectCalculate";
            this.menuItemProjectPdf.Name = "menuItemProjectPdf";
            this.menuItemProjectPrint.Name = "menuItemProjectPrint";
            this.menuItemProjectPrintPreview.Name = "menuItemProjectPrintPreview";
            this.menuItemLOTCalculation.Name = "menuItemLOTCalculation";
            this.menuItemLOTCalculationAll.Name = "menuItemLOTCalculationAll";
            this.menuItemProjectSep2.Name = "menuItemProjectSep2";
            this.menuItemProjectClose.Name = "menuItemProjectClose";
            this.menuItemView.Name = "menuItemView";
            this.menuItemViewParallel.Name = "menuItemViewParallel";
            this.menuItemViewTable.Name = "menuItemViewTable";
            this.menuItemViewSeason.Name = "menuItemViewSeason";
            this.menuItemViewAccessories.Name = "menuItemViewAccessories";
            this.menuItemExtras.Name = "menuItemExtras";
            this.menuItemOptions.Name = "menuItemOptions";
            this.menuItemWindow.Name = "menuItemWindow";
            this.menuItemWindowMain.Name = "menuItemWindowMain";
            this.menuItemWindowNew.Name = "menuItemWindowNew";
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemAbout.Name = "menuItemAbout";
            this.toolBarButtonNew.Name = "toolBarButtonNew";
            this.toolBarButtonOpen.Name = "toolBarButtonOpen";
            this.toolBarButtonSave.Name = "toolBarButtonSave";
            this.toolBarSep1.Name = "toolBarSep1";
            this.toolBarButtonPdfExport.Name = "toolBarButtonPdfExport";
            this.toolBarButtonLotExport.Name = "toolBarButtonLotExport";
            this.toolBarSep2.Name = "toolBarSep2";
            this.toolBarButtonParallel.Name = "toolBarButtonParallel";
            this.toolBarButtonTable.Name = "toolBarButtonTable";
            this.toolBarButtonSeason.Name = "toolBarButtonSeason";
            this.toolBarButtonAccessories.Name = "toolBarButtonAccessories";
            this.toolBarButtonAccIQ.Name = "toolBarButtonAccIQ";
            this.toolBarSep3.Name = "toolBarSep3";
            this.toolBarCbLanguage.Name = "toolBarCbLanguage";
            this.toolBarCbUnitSystem.Name = "toolBarCbUnitSystem";
            this.toolBarCbCountry.Name = "toolBarCbCountry";
            this.toolBarSep4.Name = "toolBarSep4";
            this.toolBarButtonAbout.Name = "toolBarButtonAbout";
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuItemProject, this.menuItemView, this.menuItemExtras, this.menuItemWindow, this.menuItemHelp });
            this.menuStrip1.Name = "menuStrip1";
            this.menuItemProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuItemProjectNew, this.menuItemProjectOpen, this.menuItemProjectSave, this.menuItemProjectSep1,
                this.menuItemProjectCalculate, this.menuItemProjectPdf, this.menuItemProjectPrint, this.menuItemProjectPrintPreview,
                this.menuItemLOTCalculation, this.menuItemLOTCalculationAll, this.menuItemProjectSep2, this.menuItemProjectClose });
            this.menuItemProject.Text = "Project";
            this.menuItemProjectNew.Text = "New";
            this.menuItemProjectNew.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.menuItemProjectNew.Click += new System.EventHandler(this.toolBarButtonNew_Click);
            this.menuItemProjectOpen.Text = "Open...";
            this.menuItemProjectOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.menuItemProjectOpen.Click += new System.EventHandler(this.toolBarButtonOpen_Click);
            this.menuItemProjectSave.Text = "Save...";
            this.menuItemProjectSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.menuItemProjectSave.Click += new System.EventHandler(this.toolBarButtonSave_Click);
            this.menuItemProjectCalculate.Text = "Calculate";
            this.menuItemProjectCalculate.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.menuItemProjectCalculate.Click += new System.EventHandler(this.menuItemProjectCalculate_Click);
            this.menuItemProjectPdf.Text = "Create PDF...";
            this.menuItemProjectPdf.Click += new System.EventHandler(this.toolBarButtonPdfExport_Click);
            this.menuItemProjectPrint.Text = "Print...";
            this.menuItemProjectPrint.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this.menuItemProjectPrint.Click += new System.EventHandler(this.menuItemProjectPrint_Click);
            this.menuItemProjectPrintPreview.Text = "Print preview...";
            this.menuItemProjectPrintPreview.Click += new System.EventHandler(this.menuItemProjectPrintPreview_Click);
            this.menuItemLOTCalculation.Text = "LOT sheet...";
            this.menuItemLOTCalculation.Click += new System.EventHandler(this.menuItemLOTCalculation_Click);
            this.menuItemLOTCalculationAll.Text = "All LOT sheets...";
            this.menuItemLOTCalculationAll.Click += new System.EventHandler(this.menuItemLOTCalculation_Click);
            this.menuItemProjectClose.Text = "Close";
            this.menuItemProjectClose.Click += new System.EventHandler(this.menuItemProjectClose_Click);
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuItemViewParallel, this.menuItemViewTable, this.menuItemViewSeason, this.menuItemViewAccessories });
            this.menuItemView.Text = "View";
            this.menuItemViewParallel.Text = "Parallel compounding";
            this.menuItemViewParallel.Click += new System.EventHandler(this.menuItemViewParallel_Click);
            this.menuItemViewTable.Text = "Capacity table";
            this.menuItemViewTable.Click += new System.EventHandler(this.menuItemViewTable_Click);
            this.menuItemViewSeason.Text = "Seasonal efficiency";
            this.menuItemViewSeason.Click += new System.EventHandler(this.menuItemViewSeason_Click);
            this.menuItemViewAccessories.Text = "Accessories";
            this.menuItemViewAccessories.Click += new System.EventHandler(this.toolBarButtonAccessories_Click);
            this.menuItemExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemOptions });
            this.menuItemExtras.Text = "Extras";
            this.menuItemOptions.Text = "Options...";
            this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
            this.menuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuItemWindowMain, this.menuItemWindowNew });
            this.menuItemWindow.Text = "Window";
            this.menuItemWindowMain.Text = "Main window";
            this.menuItemWindowMain.Click += new System.EventHandler(this.menuItemWindowMain_Click);
            this.menuItemWindowNew.Text = "New window";
            this.menuItemWindowNew.Click += new System.EventHandler(this.menuItemWindowNew_Click);
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemAbout });
            this.menuItemHelp.Text = "?";
            this.menuItemAbout.Text = "About...";
            this.menuItemAbout.Click += new System.EventHandler(this.toolBarButtonAbout_Click);
            //
            // toolStrip1
            //
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolBarButtonNew, this.toolBarButtonOpen, this.toolBarButtonSave, this.toolBarSep1,
                this.toolBarButtonPdfExport, this.toolBarButtonLotExport, this.toolBarSep2,
                this.toolBarButtonParallel, this.toolBarButtonTable, this.toolBarButtonSeason, this.toolBarButtonAccessories, this.toolBarButtonAccIQ, this.toolBarSep3,
                this.toolBarCbLanguage, this.toolBarCbUnitSystem, this.toolBarCbCountry, this.toolBarSep4, this.toolBarButtonAbout });
            this.toolStrip1.Name = "toolStrip1";
            this.toolBarButtonNew.Text = "New";
            this.toolBarButtonNew.Click += new System.EventHandler(this.toolBarButtonNew_Click);
            this.toolBarButtonOpen.Text = "Open";
            this.toolBarButtonOpen.Click += new System.EventHandler(this.toolBarButtonOpen_Click);
            this.toolBarButtonSave.Text = "Save";
            this.toolBarButtonSave.Click += new System.EventHandler(this.toolBarButtonSave_Click);
            this.toolBarButtonPdfExport.Text = "PDF";
            this.toolBarButtonPdfExport.Click += new System.EventHandler(this.toolBarButtonPdfExport_Click);
            this.toolBarButtonLotExport.Text = "LOT";
            this.toolBarButtonLotExport.Click += new System.EventHandler(this.toolBarButtonLotExport_Click);
            this.toolBarButtonParallel.Text = "Parallel";
            this.toolBarButtonParallel.Click += new System.EventHandler(this.toolBarButtonParallel_Click);
            this.toolBarButtonTable.Text = "Table";
            this.toolBarButtonTable.Click += new System.EventHandler(this.toolBarButtonTable_Click);
            this.toolBarButtonSeason.Text = "EER";
            this.toolBarButtonSeason.Click += new System.EventHandler(this.toolBarButtonSeason_Click);
            this.toolBarButtonAccessories.Text = "Acc.";
            this.toolBarButtonAccessories.Click += new System.EventHandler(this.toolBarButtonAccessories_Click);
            this.toolBarButtonAccIQ.Text = "IQ";
            this.toolBarButtonAccIQ.Visible = false;
            this.toolBarButtonAccIQ.Click += new System.EventHandler(this.toolBarButtonAccessories_Click);
            this.toolBarCbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolBarCbLanguage.Size = new System.Drawing.Size(110, 23);
            this.toolBarCbLanguage.SelectedIndexChanged += new System.EventHandler(this.toolBarCbLanguage_SelectedIndexChanged);
            this.toolBarCbUnitSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolBarCbUnitSystem.Size = new System.Drawing.Size(90, 23);
            this.toolBarCbUnitSystem.SelectedIndexChanged += new System.EventHandler(this.toolBarCbUnitSystem_SelectedIndexChanged);
            this.toolBarCbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolBarCbCountry.Size = new System.Drawing.Size(140, 23);
            this.toolBarCbCountry.SelectedIndexChanged += new System.EventHandler(this.toolBarCbCountry_SelectedIndexChanged);
            this.toolBarButtonAbout.Text = "?";
            this.toolBarButtonAbout.Click += new System.EventHandler(this.toolBarButtonAbout_Click);
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Visible = false;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            //
            // panelLeft: input rows (IUIControl), laid out one below the other
            //
            this.panelLeft.AutoScroll = true;
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new System.Windows.Forms.Padding(4);
            this.panelLeft.Width = 460;
            this.panelLeft.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelLeft_Layout);
            this.splitterLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitterLeft.Name = "splitterLeft";
            //
            // panelRight
            //
            this.panelRight.Controls.Add(this.splitContainerRight);
            this.panelRight.Controls.Add(this.tableView);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Name = "panelRight";
            this.tableView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableView.Name = "tableView";
            this.tableView.Visible = false;
            //
            // splitContainerRight: info panel (top) and tabs (bottom)
            //
            this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerRight.Name = "splitContainerRight";
            this.splitContainerRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRight.Panel1.Controls.Add(this.panelRightTop);
            this.splitContainerRight.Panel1.Resize += new System.EventHandler(this.SplitContainerRight_Panel1_Resize);
            this.splitContainerRight.Panel2.Controls.Add(this.tabControl1);
            this.splitContainerRight.Size = new System.Drawing.Size(720, 700);
            this.panelRightTop.Controls.Add(this.flowLayoutPanelInfo);
            this.panelRightTop.Controls.Add(this.checkBoxMoreInfo);
            this.panelRightTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightTop.Name = "panelRightTop";
            this.checkBoxMoreInfo.Checked = true;
            this.checkBoxMoreInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxMoreInfo.Height = 22;
            this.checkBoxMoreInfo.Name = "checkBoxMoreInfo";
            this.checkBoxMoreInfo.Text = "More information";
            this.checkBoxMoreInfo.CheckedChanged += new System.EventHandler(this.checkBoxMoreInfo_CheckedChanged);
            this.flowLayoutPanelInfo.Controls.Add(this.pictureBoxProductImage);
            this.flowLayoutPanelInfo.Controls.Add(this.pictureBoxSchemaDrawing);
            this.flowLayoutPanelInfo.Controls.Add(this.labelLegendLeft);
            this.flowLayoutPanelInfo.Controls.Add(this.pictureBoxThDiagram);
            this.flowLayoutPanelInfo.Controls.Add(this.labelLegendRight);
            this.flowLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelInfo.Name = "flowLayoutPanelInfo";
            this.pictureBoxProductImage.Name = "pictureBoxProductImage";
            this.pictureBoxProductImage.Size = new System.Drawing.Size(200, 220);
            this.pictureBoxProductImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSchemaDrawing.Name = "pictureBoxSchemaDrawing";
            this.pictureBoxSchemaDrawing.Size = new System.Drawing.Size(400, 240);
            this.pictureBoxSchemaDrawing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.labelLegendLeft.AutoSize = true;
            this.labelLegendLeft.Name = "labelLegendLeft";
            this.labelLegendLeft.Visible = false;
            this.pictureBoxThDiagram.Name = "pictureBoxThDiagram";
            this.pictureBoxThDiagram.Size = new System.Drawing.Size(320, 240);
            this.pictureBoxThDiagram.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxThDiagram.Visible = false;
            this.labelLegendRight.AutoSize = true;
            this.labelLegendRight.Name = "labelLegendRight";
            this.labelLegendRight.Visible = false;
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPageResult);
            this.tabControl1.Controls.Add(this.tabPageLimits);
            this.tabControl1.Controls.Add(this.tabPageTechData);
            this.tabControl1.Controls.Add(this.tabPageDimension);
            this.tabControl1.Controls.Add(this.tabPageDocu);
            this.tabControl1.Controls.Add(this.tabPageInfo);
            this.tabControl1.Controls.Add(this.tabPageTraining);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            //
            // tabPageResult
            //
            this.tabPageResult.Controls.Add(this.dataGridViewResult);
            this.tabPageResult.Controls.Add(this.panelResultOverview);
            this.tabPageResult.Controls.Add(this.panelResultHint);
            this.tabPageResult.Name = "tabPageResult";
            this.tabPageResult.Text = "Result";
            this.tabPageResult.Resize += new System.EventHandler(this.tabPageResult_Resize);
            this.panelResultHint.AutoSize = true;
            this.panelResultHint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelResultHint.Controls.Add(this.labelResultHint);
            this.panelResultHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelResultHint.MinimumSize = new System.Drawing.Size(0, 8);
            this.panelResultHint.Name = "panelResultHint";
            this.panelResultHint.Padding = new System.Windows.Forms.Padding(4);
            this.panelResultHint.Resize += new System.EventHandler(this.panelResultHint_Resize);
            this.labelResultHint.AutoSize = true;
            this.labelResultHint.Location = new System.Drawing.Point(4, 4);
            this.labelResultHint.Name = "labelResultHint";
            this.labelResultHint.UseMnemonic = false;
            this.panelResultOverview.AutoSize = true;
            this.panelResultOverview.Controls.Add(this.resultLink1);
            this.panelResultOverview.Controls.Add(this.resultLink2);
            this.panelResultOverview.Controls.Add(this.resultLabel1);
            this.panelResultOverview.Controls.Add(this.resultLabel2);
            this.panelResultOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelResultOverview.Name = "panelResultOverview";
            this.panelResultOverview.Visible = false;
            this.resultLink1.AutoSize = true;
            this.resultLink1.Name = "resultLink1";
            this.resultLink1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.resultLink1_LinkClicked);
            this.resultLink2.AutoSize = true;
            this.resultLink2.Name = "resultLink2";
            this.resultLink2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.resultLink2_LinkClicked);
            this.resultLabel1.AutoSize = true;
            this.resultLabel1.Name = "resultLabel1";
            this.resultLabel2.AutoSize = true;
            this.resultLabel2.Name = "resultLabel2";
            this.dataGridViewResult.AllowUserToAddRows = false;
            this.dataGridViewResult.AllowUserToDeleteRows = false;
            this.dataGridViewResult.AllowUserToResizeRows = false;
            this.dataGridViewResult.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewResult.ColumnHeadersVisible = false;
            this.dataGridViewResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewResult.Name = "dataGridViewResult";
            this.dataGridViewResult.ReadOnly = true;
            this.dataGridViewResult.RowHeadersVisible = false;
            this.dataGridViewResult.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridViewResult_CellStateChanged);
            this.dataGridViewResult.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResult_CellContentClick);
            this.dataGridViewResult.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResult_CellMouseEnter);
            this.dataGridViewResult.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResult_CellMouseLeave);
            //
            // tabPageLimits: one header row and one diagram panel per stage
            //
            this.tabPageLimits.Controls.Add(this.flowLayoutPanel6);
            this.tabPageLimits.Name = "tabPageLimits";
            this.tabPageLimits.Text = "Limits";
            this.flowLayoutPanel6.AutoScroll = true;
            this.flowLayoutPanel6.Controls.Add(this.labelNoDiagram);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanelLimitsOverview);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel3);
            this.flowLayoutPanel6.Controls.Add(this.panelLimits);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanelTK);
            this.flowLayoutPanel6.Controls.Add(this.panelLimitsTk);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanelNk);
            this.flowLayoutPanel6.Controls.Add(this.panelLimitsNk);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanelEj);
            this.flowLayoutPanel6.Controls.Add(this.panelLimitsEj);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.WrapContents = false;
            this.labelNoDiagram.AutoSize = true;
            this.labelNoDiagram.Name = "labelNoDiagram";
            this.labelNoDiagram.Visible = false;
            this.flowLayoutPanelLimitsOverview.AutoSize = true;
            this.flowLayoutPanelLimitsOverview.Controls.Add(this.limitDiagramOvr);
            this.flowLayoutPanelLimitsOverview.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelLimitsOverview.Name = "flowLayoutPanelLimitsOverview";
            this.flowLayoutPanelLimitsOverview.Visible = false;
            this.flowLayoutPanelLimitsOverview.WrapContents = false;
            this.limitDiagramOvr.Name = "limitDiagramOvr";
            this.limitDiagramOvr.Size = new System.Drawing.Size(480, 360);
            InitLimitHeader(this.flowLayoutPanel3, this.labelLimitsHdLn, this.comboBoxLimitsCompr, this.comboBoxLimitsPower, "flowLayoutPanel3");
            this.comboBoxLimitsCompr.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsCompr_SelectedIndexChanged);
            this.comboBoxLimitsPower.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsPower_SelectedIndexChanged);
            InitLimitPanel(this.panelLimits, this.limitErrorText, this.limitHintText, this.limitLegend, this.limitDiagram, "panelLimits");
            this.limitDiagram.OnSetPointChanged += new System.EventHandler(this.limitDiagram_OnSetPointChanged);
            InitLimitHeader(this.flowLayoutPanelTK, this.labelLimitsTk, this.comboBoxLimitsCompr_LT, this.comboBoxLimitsPower_LT, "flowLayoutPanelTK");
            this.comboBoxLimitsCompr_LT.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsCompr2_SelectedIndexChanged);
            this.comboBoxLimitsPower_LT.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsPower2_SelectedIndexChanged);
            InitLimitPanel(this.panelLimitsTk, this.limitErrorTextTk, this.limitHintTextTk, this.limitLegendTk, this.limitDiagramTk, "panelLimitsTk");
            this.limitDiagramTk.OnSetPointChanged += new System.EventHandler(this.limitDiagramTk_OnSetPointChanged);
            InitLimitHeader(this.flowLayoutPanelNk, this.labelLimitsNk, this.comboBoxLimitsCompr_MT, this.comboBoxLimitsPower_MT, "flowLayoutPanelNk");
            this.comboBoxLimitsCompr_MT.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsComprNk_SelectedIndexChanged);
            this.comboBoxLimitsPower_MT.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsPower2_SelectedIndexChanged);
            InitLimitPanel(this.panelLimitsNk, this.limitErrorTextNk, this.limitHintTextNk, this.limitLegendNk, this.limitDiagramNk, "panelLimitsNk");
            this.limitDiagramNk.OnSetPointChanged += new System.EventHandler(this.limitDiagramNk_OnSetPointChanged);
            InitLimitHeader(this.flowLayoutPanelEj, this.labelLimitsEj, this.comboBoxLimitsCompr_EJ, this.comboBoxLimitsPower_EJ, "flowLayoutPanelEj");
            this.comboBoxLimitsCompr_EJ.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsCompr_EJ_SelectedIndexChanged);
            this.comboBoxLimitsPower_EJ.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitsPower_EJ_SelectedIndexChanged);
            InitLimitPanel(this.panelLimitsEj, this.limitErrorTextEj, this.limitHintTextEj, null, this.limitDiagramEj, "panelLimitsEj");
            this.limitDiagramEj.OnSetPointChanged += new System.EventHandler(this.limitDiagramEj_OnSetPointChanged);
            //
            // tabPageTechData
            //
            this.tabPageTechData.Controls.Add(this.dataGridViewTechData);
            this.tabPageTechData.Controls.Add(this.flowLayoutPanelTechDataHead);
            this.tabPageTechData.Name = "tabPageTechData";
            this.tabPageTechData.Text = "Technical data";
            this.flowLayoutPanelTechDataHead.AutoSize = true;
            this.flowLayoutPanelTechDataHead.Controls.Add(this.labelTechDataHdLn);
            this.flowLayoutPanelTechDataHead.Controls.Add(this.comboBoxTechDataCompr);
            this.flowLayoutPanelTechDataHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelTechDataHead.Name = "flowLayoutPanelTechDataHead";
            this.labelTechDataHdLn.AutoSize = true;
            this.labelTechDataHdLn.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelTechDataHdLn.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.labelTechDataHdLn.Name = "labelTechDataHdLn";
            this.comboBoxTechDataCompr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTechDataCompr.Name = "comboBoxTechDataCompr";
            this.comboBoxTechDataCompr.Width = 220;
            this.comboBoxTechDataCompr.SelectedIndexChanged += new System.EventHandler(this.comboBoxTechDataCompr_SelectedIndexChanged);
            InitGrid(this.dataGridViewTechData, "dataGridViewTechData", this.columnTechDataLegend, this.columnTechDataValue);
            this.dataGridViewTechData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTechData.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridViewTechData_CellStateChanged);
            this.dataGridViewTechData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTechData_CellContentClick);
            //
            // tabPageDimension
            //
            this.tabPageDimension.Controls.Add(this.flowLayoutPanelDim);
            this.tabPageDimension.Name = "tabPageDimension";
            this.tabPageDimension.Text = "Dimensions";
            this.flowLayoutPanelDim.AutoScroll = true;
            this.flowLayoutPanelDim.Controls.Add(this.flowLayoutPanelDimHead);
            this.flowLayoutPanelDim.Controls.Add(this.labelHintDim);
            this.flowLayoutPanelDim.Controls.Add(this.pictureBoxDim);
            this.flowLayoutPanelDim.Controls.Add(this.dataGridViewLegend);
            this.flowLayoutPanelDim.Controls.Add(this.labelDimTitleDrawings);
            this.flowLayoutPanelDim.Controls.Add(this.dataGridViewDim);
            this.flowLayoutPanelDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelDim.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelDim.Name = "flowLayoutPanelDim";
            this.flowLayoutPanelDim.WrapContents = false;
            this.flowLayoutPanelDimHead.AutoSize = true;
            this.flowLayoutPanelDimHead.Controls.Add(this.comboBoxDimCompr);
            this.flowLayoutPanelDimHead.Controls.Add(this.comboBoxDimDraw);
            this.flowLayoutPanelDimHead.Name = "flowLayoutPanelDimHead";
            this.comboBoxDimCompr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDimCompr.Name = "comboBoxDimCompr";
            this.comboBoxDimCompr.Width = 220;
            this.comboBoxDimCompr.SelectedIndexChanged += new System.EventHandler(this.comboBoxDimCompr_SelectedIndexChanged);
            this.comboBoxDimDraw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDimDraw.Name = "comboBoxDimDraw";
            this.comboBoxDimDraw.Width = 220;
            this.comboBoxDimDraw.SelectedIndexChanged += new System.EventHandler(this.comboBoxDimDraw_SelectedIndexChanged);
            this.labelHintDim.AutoSize = true;
            this.labelHintDim.Name = "labelHintDim";
            this.pictureBoxDim.Name = "pictureBoxDim";
            this.pictureBoxDim.Size = new System.Drawing.Size(600, 400);
            this.pictureBoxDim.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDim.Visible = false;
            InitGrid(this.dataGridViewLegend, "dataGridViewLegend", this.columnLegendPos, this.columnLegendText);
            this.dataGridViewLegend.Visible = false;
            this.labelDimTitleDrawings.AutoSize = true;
            this.labelDimTitleDrawings.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelDimTitleDrawings.Name = "labelDimTitleDrawings";
            this.labelDimTitleDrawings.Visible = false;
            InitGrid(this.dataGridViewDim, "dataGridViewDim", this.columnDimFormat, this.columnDimFile, this.columnDimSize, this.columnDimDate, this.columnDimTypes);
            this.dataGridViewDim.Size = new System.Drawing.Size(600, 120);
            this.dataGridViewDim.Visible = false;
            this.dataGridViewDim.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDim_CellContentClick);
            this.dataGridViewDim.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridViewDim_CellStateChanged);
            //
            // tabPageDocu
            //
            this.tabPageDocu.Controls.Add(this.dataGridViewDoc);
            this.tabPageDocu.Controls.Add(this.labelDocuHdLn);
            this.tabPageDocu.Name = "tabPageDocu";
            this.tabPageDocu.Text = "Documentation";
            this.labelDocuHdLn.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDocuHdLn.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelDocuHdLn.Height = 24;
            this.labelDocuHdLn.Name = "labelDocuHdLn";
            this.labelDocuHdLn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            InitGrid(this.dataGridViewDoc, "dataGridViewDoc", this.columnDocCode, this.columnDocFormat, this.columnDocLang, this.columnDocTitle);
            this.dataGridViewDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDoc.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridViewDoc_CellStateChanged);
            this.dataGridViewDoc.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDoc_CellContentClick);
            //
            // tabPageInfo, tabPageTraining
            //
            this.tabPageInfo.Controls.Add(this.webInfo);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Text = "Info";
            this.webInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webInfo.Name = "webInfo";
            this.tabPageTraining.Controls.Add(this.webTraining);
            this.tabPageTraining.Name = "tabPageTraining";
            this.tabPageTraining.Text = "Training";
            this.webTraining.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webTraining.Name = "webTraining";
            //
            // ProjectForm
            //
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.splitterLeft);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ProjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
            this.Text = "TORDALIO";
            this.Load += new System.EventHandler(this.ProjectForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectForm_FormClosing);
            this.Resize += new System.EventHandler(this.ProjectForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProjectForm_KeyDown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ProjectForm_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.ProjectForm_DragOver);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProjectForm_DragDrop);
            this.DragLeave += new System.EventHandler(this.ProjectForm_DragLeave);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.splitContainerRight.Panel1.ResumeLayout(false);
            this.splitContainerRight.Panel2.ResumeLayout(false);
            this.splitContainerRight.ResumeLayout(false);
            this.panelRightTop.ResumeLayout(false);
            this.flowLayoutPanelInfo.ResumeLayout(false);
            this.flowLayoutPanelInfo.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageResult.ResumeLayout(false);
            this.tabPageResult.PerformLayout();
            this.panelResultOverview.ResumeLayout(false);
            this.panelResultOverview.PerformLayout();
            this.panelResultHint.ResumeLayout(false);
            this.panelResultHint.PerformLayout();
            this.tabPageLimits.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.tabPageTechData.ResumeLayout(false);
            this.tabPageTechData.PerformLayout();
            this.tabPageDimension.ResumeLayout(false);
            this.flowLayoutPanelDim.ResumeLayout(false);
            this.flowLayoutPanelDim.PerformLayout();
            this.tabPageDocu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Header row of a limits group: title, compressor and diagram selection.</summary>
        private static void InitLimitHeader(System.Windows.Forms.FlowLayoutPanel panel, System.Windows.Forms.Label title,
            System.Windows.Forms.ComboBox compressors, System.Windows.Forms.ComboBox diagrams, string name)
        {
            panel.AutoSize = true;
            panel.Controls.Add(title);
            panel.Controls.Add(compressors);
            panel.Controls.Add(diagrams);
            panel.Name = name;
            title.AutoSize = true;
            title.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            title.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            compressors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            compressors.Width = 200;
            diagrams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            diagrams.Width = 200;
        }

        /// <summary>Diagram panel of a limits group: messages, legend caption, the diagram; legend rows are added after the diagram.</summary>
        private static void InitLimitPanel(System.Windows.Forms.FlowLayoutPanel panel, System.Windows.Forms.Label error, System.Windows.Forms.Label hint,
            System.Windows.Forms.Label legend, GalreVel.LimitDiagram diagram, string name)
        {
            panel.AutoSize = true;
            panel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            panel.WrapContents = false;
            panel.Name = name;
            panel.Controls.Add(error);
            panel.Controls.Add(hint);
            error.AutoSize = true;
            error.ForeColor = System.Drawing.Color.DarkRed;
            error.Visible = false;
            hint.AutoSize = true;
            hint.Visible = false;
            if (legend != null)
            {
                panel.Controls.Add(legend);
                legend.AutoSize = true;
                legend.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            }
            panel.Controls.Add(diagram);
            diagram.Size = new System.Drawing.Size(480, 360);
        }

        /// <summary>Read-only grid without headers; columns as given.</summary>
        private static void InitGrid(System.Windows.Forms.DataGridView grid, string name, params System.Windows.Forms.DataGridViewColumn[] columns)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.BackgroundColor = System.Drawing.SystemColors.Window;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.ColumnHeadersVisible = false;
            grid.Name = name;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.MinimumHeight = 26;     // room for the rows' vertical padding: Mono's AutoResizeRows leaves it out and goes below the minimum
            grid.RowHeightChanged += (s, e) => { if (e.Row.Height < e.Row.MinimumHeight) e.Row.Height = e.Row.MinimumHeight; };
            grid.CellValueChanged += (s, e) =>    // Mono sizes AllCells columns only when rows are added
            {
                if (grid.Columns[e.ColumnIndex].InheritedAutoSizeMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells) grid.AutoResizeColumn(e.ColumnIndex);
            };
            foreach (System.Windows.Forms.DataGridViewColumn column in columns)
            {
                column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
                column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
            grid.Columns.AddRange(columns);
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuItemProject;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectNew;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectOpen;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectSave;
        private System.Windows.Forms.ToolStripSeparator menuItemProjectSep1;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectCalculate;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectPdf;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectPrint;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuItemLOTCalculation;
        private System.Windows.Forms.ToolStripMenuItem menuItemLOTCalculationAll;
        private System.Windows.Forms.ToolStripSeparator menuItemProjectSep2;
        private System.Windows.Forms.ToolStripMenuItem menuItemProjectClose;
        private System.Windows.Forms.ToolStripMenuItem menuItemView;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewParallel;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewTable;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewSeason;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewAccessories;
        private System.Windows.Forms.ToolStripMenuItem menuItemExtras;
        private System.Windows.Forms.ToolStripMenuItem menuItemOptions;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowNew;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolBarButtonNew;
        private System.Windows.Forms.ToolStripButton toolBarButtonOpen;
        private System.Windows.Forms.ToolStripButton toolBarButtonSave;
        private System.Windows.Forms.ToolStripSeparator toolBarSep1;
        private System.Windows.Forms.ToolStripButton toolBarButtonPdfExport;
        private System.Windows.Forms.ToolStripButton toolBarButtonLotExport;
        private System.Windows.Forms.ToolStripSeparator toolBarSep2;
        private System.Windows.Forms.ToolStripButton toolBarButtonParallel;
        private System.Windows.Forms.ToolStripButton toolBarButtonTable;
        private System.Windows.Forms.ToolStripButton toolBarButtonSeason;
        private System.Windows.Forms.ToolStripButton toolBarButtonAccessories;
        private System.Windows.Forms.ToolStripButton toolBarButtonAccIQ;
        private System.Windows.Forms.ToolStripSeparator toolBarSep3;
        private System.Windows.Forms.ToolStripComboBox toolBarCbLanguage;
        private System.Windows.Forms.ToolStripComboBox toolBarCbUnitSystem;
        private System.Windows.Forms.ToolStripComboBox toolBarCbCountry;
        private System.Windows.Forms.ToolStripSeparator toolBarSep4;
        private System.Windows.Forms.ToolStripButton toolBarButtonAbout;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Splitter splitterLeft;
        private System.Windows.Forms.Panel panelRight;
        private UcTableView tableView;
        private System.Windows.Forms.SplitContainer splitContainerRight;
        private System.Windows.Forms.Panel panelRightTop;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelInfo;
        private System.Windows.Forms.PictureBox pictureBoxProductImage;
        private System.Windows.Forms.PictureBox pictureBoxSchemaDrawing;
        private System.Windows.Forms.Label labelLegendLeft;
        private System.Windows.Forms.PictureBox pictureBoxThDiagram;
        private System.Windows.Forms.Label labelLegendRight;
        private System.Windows.Forms.CheckBox checkBoxMoreInfo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageResult;
        private System.Windows.Forms.DataGridView dataGridViewResult;
        private System.Windows.Forms.FlowLayoutPanel panelResultOverview;
        private System.Windows.Forms.LinkLabel resultLink1;
        private System.Windows.Forms.LinkLabel resultLink2;
        private System.Windows.Forms.Label resultLabel1;
        private System.Windows.Forms.Label resultLabel2;
        private System.Windows.Forms.Panel panelResultHint;
        private System.Windows.Forms.Label labelResultHint;
        private System.Windows.Forms.TabPage tabPageLimits;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Label labelNoDiagram;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLimitsOverview;
        private GalreVel.LimitDiagram limitDiagramOvr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label labelLimitsHdLn;
        private System.Windows.Forms.ComboBox comboBoxLimitsCompr;
        private System.Windows.Forms.ComboBox comboBoxLimitsPower;
        private System.Windows.Forms.FlowLayoutPanel panelLimits;
        private System.Windows.Forms.Label limitErrorText;
        private System.Windows.Forms.Label limitHintText;
        private System.Windows.Forms.Label limitLegend;
        private GalreVel.LimitDiagram limitDiagram;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTK;
        private System.Windows.Forms.Label labelLimitsTk;
        private System.Windows.Forms.ComboBox comboBoxLimitsCompr_LT;
        private System.Windows.Forms.ComboBox comboBoxLimitsPower_LT;
        private System.Windows.Forms.FlowLayoutPanel panelLimitsTk;
        private System.Windows.Forms.Label limitErrorTextTk;
        private System.Windows.Forms.Label limitHintTextTk;
        private System.Windows.Forms.Label limitLegendTk;
        private GalreVel.LimitDiagram limitDiagramTk;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNk;
        private System.Windows.Forms.Label labelLimitsNk;
        private System.Windows.Forms.ComboBox comboBoxLimitsCompr_MT;
        private System.Windows.Forms.ComboBox comboBoxLimitsPower_MT;
        private System.Windows.Forms.FlowLayoutPanel panelLimitsNk;
        private System.Windows.Forms.Label limitErrorTextNk;
        private System.Windows.Forms.Label limitHintTextNk;
        private System.Windows.Forms.Label limitLegendNk;
        private GalreVel.LimitDiagram limitDiagramNk;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelEj;
        private System.Windows.Forms.Label labelLimitsEj;
        private System.Windows.Forms.ComboBox comboBoxLimitsCompr_EJ;
        private System.Windows.Forms.ComboBox comboBoxLimitsPower_EJ;
        private System.Windows.Forms.FlowLayoutPanel panelLimitsEj;
        private System.Windows.Forms.Label limitErrorTextEj;
        private System.Windows.Forms.Label limitHintTextEj;
        private GalreVel.LimitDiagram limitDiagramEj;
        private System.Windows.Forms.TabPage tabPageTechData;
        private System.Windows.Forms.DataGridView dataGridViewTechData;
        private GalreVel.DataGridViewTextBoxColumnEx columnTechDataLegend;
        private GalreVel.DataGridViewTextBoxColumnEx columnTechDataValue;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTechDataHead;
        private System.Windows.Forms.Label labelTechDataHdLn;
        private System.Windows.Forms.ComboBox comboBoxTechDataCompr;
        private System.Windows.Forms.TabPage tabPageDimension;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDim;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDimHead;
        private System.Windows.Forms.ComboBox comboBoxDimCompr;
        private System.Windows.Forms.ComboBox comboBoxDimDraw;
        private System.Windows.Forms.Label labelHintDim;
        private System.Windows.Forms.PictureBox pictureBoxDim;
        private System.Windows.Forms.DataGridView dataGridViewLegend;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnLegendPos;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnLegendText;
        private System.Windows.Forms.Label labelDimTitleDrawings;
        private System.Windows.Forms.DataGridView dataGridViewDim;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDimFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDimFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDimSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDimDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDimTypes;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.WebBrowser webInfo;
        private System.Windows.Forms.TabPage tabPageDocu;
        private System.Windows.Forms.DataGridView dataGridViewDoc;
        private GalreVel.DataGridViewTextBoxColumnEx columnDocCode;
        private GalreVel.DataGridViewTextBoxColumnEx columnDocFormat;
        private GalreVel.DataGridViewTextBoxColumnEx columnDocLang;
        private GalreVel.DataGridViewTextBoxColumnEx columnDocTitle;
        private System.Windows.Forms.Label labelDocuHdLn;
        private System.Windows.Forms.TabPage tabPageTraining;
        private System.Windows.Forms.WebBrowser webTraining;
    }
}
