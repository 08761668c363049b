/*
 * Fills the project form's tabs for technical data, dimension drawings with CAD downloads, module
 * info, documentation and training, and also holds helpers for table styles, CSV export, HTML
 * image paths and the right-hand info panel. Each Update*Tab method rebuilds its tab only when
 * that tab is selected or when TabUpdateMode.ForceAlways is passed. The combo box handlers rebuild
 * their grids from data that calcMan.CurrentCalculation returns, and they record the picked
 * compressor in the shared field lastCompressorBoxSelection. Link cells keep their target in Tag,
 * and the matching CellContentClick handler passes that target to Process.Start. The
 * CellStateChanged handlers undo every selection, so the grids only display data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace WinSoftware
{
    public partial class ProjectForm
    {
        /// <summary>
        /// Rebuilds the tech-data grid for the compressor picked in comboBoxTechDataCompr. The
        /// item's Tag and the current module's enum name together give the internal compressor
        /// name, whose TechDataList is fetched, and each entry of that list becomes one grid row.
        /// Entries flagged HDLN become headings spanning both columns, other entries become
        /// legend/value pairs with alternating shading, and LINK entries with a well-formed value
        /// become clickable cells.
        /// </summary>
        private void comboBoxTechDataCompr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TechData für einen Verdichter aktualisieren
            dataGridViewTechData.Rows.Clear();

            // The as cast yields null when nothing is selected or the item is of another type; in
            // that case only the resize at the end runs.
            ComboBoxItem<string> ci = this.comboBoxTechDataCompr.SelectedItem as ComboBoxItem<string>;
            if (ci != null)
            {
                // Ausgewählter Verdichter merken
                lastCompressorBoxSelection = ci.Tag;

                // The internal name depends on both the item's Tag and the module's enum name, so
                // the same Tag is resolved again for each module.
                string mod = calcMan.CurrentCalculation.InheritedModule.ToString();
                string compr = Tordalio.Converter.InternalComprName(ci.Tag, mod);

                // Daten holen
                Tordalio.TechDataResultList dataTable = calcMan.CurrentCalculation.GetComprData(compr).TechDataList;

                // Drives the zebra shading. It restarts at false after every heading, so the first
                // data row under a heading is never shaded: heading, row A (unshaded, flag becomes
                // true), row B (shaded, flag becomes false), row C (unshaded).
                bool oddrow = false;
                // Daten anzeigen
                for (int x = 0; x < dataTable.Data.Count; x++)
                {
                    // The grid was cleared above, so the new row's index always equals x, which is
                    // why the loop can address Rows[x] directly.
                    dataGridViewTechData.Rows.Add();

                    // Ordinary rows get 3 pixels of padding on all sides, while headings below
                    // override column 0 with a top padding of 0.
                    dataGridViewTechData.Rows[x].DefaultCellStyle.Padding = new Padding(3, 3, 3, 3);

                    if (dataTable.Data[x].extra == "HDLN")
                    {
                        // This relies on column 0 holding DataGridViewTextBoxCellEx cells, because
                        // ColumnSpan is only available on that type.
                        GalreVel.DataGridViewTextBoxCellEx c = dataGridViewTechData.Rows[x].Cells[0] as GalreVel.DataGridViewTextBoxCellEx;

                        // Überschrift
                        c.Style.Font = fontTableHdr2Bold;
                        c.Style.BackColor = colorHDLN1;
                        c.Style.Padding = new Padding(3, 0, 3, 3);
                        c.Value = dataTable.Data[x].legend;
                        // A span of 2 lets the heading text run across the legend and value
                        // columns.
                        c.ColumnSpan = 2;
                        // Resets the shading, so the next data row starts unshaded whatever came
                        // before the heading.
                        oddrow = false;
                    }
                    else
                    {
                        // Legend
                        dataGridViewTechData.Rows[x].Cells[0].Value = dataTable.Data[x].legend;

                        // Value
                        dataGridViewTechData.Rows[x].Cells[1].Value = dataTable.Data[x].value[0];
                        // Shading is applied before the flag flips, so the second, fourth and
                        // later data rows after a heading get WhiteSmoke.
                        if (oddrow)
                        {
                            dataGridViewTechData.Rows[x].DefaultCellStyle.BackColor = Color.WhiteSmoke;
                        }
                        oddrow = !oddrow;

                        // A LINK value is expected as "address|text". The split drops empty parts,
                        // so only a value with exactly two non-empty parts becomes a link. A value
                        // without '|', with three parts, or like "|text" stays as the plain text
                        // already written to column 1.
                        if (dataTable.Data[x].extra == "LINK" && !string.IsNullOrEmpty(dataTable.Data[x].value[0]))
                        {
                            // process Link
                            string[] valueData = dataTable.Data[x].value[0].Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                            if (valueData.Length == 2)
                            {
                                DataGridViewLinkCell c = new DataGridViewLinkCell();
                                c.Value = valueData[1];
                                // Tag holds the address with an http scheme added, which
                                // dataGridViewTechData_CellContentClick later opens. The tooltip
                                // shows the same string.
                                c.Tag = "http://" + valueData[0];
                                c.ToolTipText = "http://" + valueData[0];
                                c.LinkColor = Color.Navy;
                                // Hands the row, column index 1 and the new link cell to
                                // ReplaceCell, so the value column shows the text part as a Navy
                                // link in place of the raw "address|text" value.
                                ReplaceCell(dataGridViewTechData.Rows[x], 1, c);
                            }
                        }
                    }
                }
            }
            // Resizing also runs when no compressor was selected, so an emptied grid shrinks as
            // well.
            dataGridViewTechData.AutoResizeColumns();
            dataGridViewTechData.AutoResizeRows();
        }

        /// <summary>
        /// Any cell that becomes selected is deselected at once, so the tech-data grid never shows
        /// a selection highlight. The Dim and Doc grids use the same rule.
        /// </summary>
        private void dataGridViewTechData_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                e.Cell.Selected = false;
            }
        }

        /// <summary>
        /// Only link cells react to clicks. For any other cell the as cast gives null and nothing
        /// happens.
        /// </summary>
        private void dataGridViewTechData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewLinkCell cell = dataGridViewTechData.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
            if (cell != null)
            {
                try
                {
                    // The Tag is the full address built from a LINK value in
                    // comboBoxTechDataCompr_SelectedIndexChanged.
                    string url = (string)cell.Tag;
                    this.Cursor = Cursors.WaitCursor;
                    // Process.Start hands the address to the shell's default handler. If it
                    // throws, the localized WIN_ErrOpenLink text is shown with the form title as
                    // caption.
                    System.Diagnostics.Process.Start(url);
                    this.Cursor = Cursors.Arrow;
                }
                catch (Exception)
                {
                    MessageBox.Show(MyUser.GetToken("WIN_ErrOpenLink", null), this.Text);
                }
            }
        }

        /// <summary>
        /// Refreshes the dimension tab's compressor list and decides whether the tab shows content
        /// or only the no-type hint. It does nothing unless the tab is selected or ForceAlways is
        /// passed. Filling comboBoxDimCompr can trigger comboBoxDimCompr_SelectedIndexChanged,
        /// which loads drawings and the CAD list.
        /// </summary>
        private void UpdateDimensionTab(TabUpdateMode updateMode = TabUpdateMode.Normal)
        {
            if (tabControl1.SelectedTab == tabPageDimension || updateMode == TabUpdateMode.ForceAlways)
            {
                try
                {
                    // Both grids are emptied first, so they never show rows from an earlier
                    // compressor while the combo box is refilled.
                    this.dataGridViewDim.Rows.Clear();
                    this.dataGridViewLegend.Rows.Clear();

                    // Starts at true; it becomes false only when a compressor is found for the
                    // combo box.
                    bool showDropDownWarning = true;
                    // For TORNEVAN the combo box is reset to the single type from GetTornevanType.
                    // Setting SelectedIndex to 0 raises the selection handler for that type. The
                    // flag set here is replaced below, because one of the two
                    // FillCompressorComboBox calls always runs afterwards and its result decides
                    // the flag.
                    if (calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.TORNEVAN)
                    {
                        // In TORNEVAN kann genau 1 verdichter angezeigt werden
                        this.comboBoxDimCompr.Items.Clear();
                        string acptype = calcMan.CurrentCalculation.GetTornevanType();
                        if (!string.IsNullOrWhiteSpace(acptype))
                        {
                            this.comboBoxDimCompr.Items.Add(new ComboBoxItem<string>(acptype, acptype));
                            this.comboBoxDimCompr.SelectedIndex = 0;

                            showDropDownWarning = false;
                        }
                    }

                    if (calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.CO2 && 
                        calcMan.CurrentCalculation.Input.CO2EjectorEnabled)
                    {
                        // With the CO2 module and the ejector enabled, the list of used products
                        // (arguments true, ALL, true) is given to FillCompressorComboBox instead
                        // of null. A return of 0 turns the hint on.
                        var li = calcMan.CurrentCalculation.GetListOfUsedProducts(true, Tordalio.enCO2Step.ALL, true);
                        showDropDownWarning = FillCompressorComboBox(comboBoxDimCompr, li) == 0;
                    }
                    else
                    {
                        // Voreinstellung ist eigentlich "alle Verdichter"
                        showDropDownWarning = FillCompressorComboBox(comboBoxDimCompr,null) == 0;
                    }

                    // With no compressor to show, the drawing, legend, CAD grid and drawings title
                    // are hidden, both combo texts are blanked, and NoTypeSelectedText is shown in
                    // labelHintDim.
                    if (showDropDownWarning)
                    {
                        this.pictureBoxDim.Hide();
                        this.dataGridViewLegend.Hide();
                        this.dataGridViewDim.Hide();
                        this.labelDimTitleDrawings.Hide();
                        this.comboBoxDimCompr.Text = "";
                        this.comboBoxDimDraw.Text = "";

                        this.labelHintDim.Text = NoTypeSelectedText;
                        this.labelHintDim.Show();
                    }
                }
                catch
                {
                    // Any exception above only hides the picture and the drawings title; the grids
                    // and the hint keep whatever visibility they already had.
                    pictureBoxDim.Hide();
                    labelDimTitleDrawings.Hide();
                }
            }
        }

        /// <summary>
        /// Handles a compressor chosen for the dimension tab. It records the choice, fills
        /// comboBoxDimDraw and the picture with its legend from GetDimDrawings, and then rebuilds
        /// the CAD download grid. The drawing part has its own try block, so a failure there still
        /// lets the CAD grid and hint visibility be updated.
        /// </summary>
        private void comboBoxDimCompr_SelectedIndexChanged(object sender, EventArgs e)
        {
            dataGridViewDim.Rows.Clear();
            dataGridViewLegend.Rows.Clear();

            ComboBoxItem<string> c = this.comboBoxDimCompr.SelectedItem as ComboBoxItem<string>;
            if (c != null)
            {
                // Ausgewählter Verdichter merken
                lastCompressorBoxSelection = c.Tag;

                try
                {
                    string mod = calcMan.CurrentCalculation.InheritedModule.ToString();
                    // The dictionary's key is what later becomes the item Tag, the remembered
                    // TechData_SelectedDraw value and the argument to LoadBitmap. The value is
                    // passed as the other ComboBoxItem argument.
                    Dictionary<string, string> plotlist = calcMan.CurrentCalculation.GetDimDrawings(Tordalio.Converter.InternalComprName(c.Tag, mod), false);

                    // With no drawings, the remembered drawing is also cleared, so a later
                    // compressor that has drawings falls back to its first one.
                    if (plotlist.Count == 0)
                    {
                        this.comboBoxDimDraw.Enabled = false;
                        this.pictureBoxDim.Hide();
                        calcMan.CurrentCalculation.Input.TechData_SelectedDraw = "";
                        this.dataGridViewLegend.Hide();
                    }
                    else
                    {
                        // firstPlot ends up as the remembered drawing if it appears in the list,
                        // and otherwise as the first added drawing. selIndex is its position among
                        // the items actually added. Example: keys A, B, C with B remembered give
                        // selIndex 1 and firstPlot B; with no match they give 0 and A.
                        string firstPlot = "";
                        int index = -1;
                        int selIndex = -1;
                        comboBoxDimDraw.Items.Clear();
                        foreach (KeyValuePair<string, string> p in plotlist)
                        {
                            ComboBoxItem<string> cp = new ComboBoxItem<string>(p.Value, p.Key);
                            // Items that ComboBoxItem's equality reports as already present are
                            // skipped and do not advance index, so selIndex stays aligned with the
                            // combo box positions.
                            if (!comboBoxDimDraw.Items.Contains(cp))
                            {
                                index++;
                                comboBoxDimDraw.Items.Add(cp);

                                if (string.IsNullOrEmpty(firstPlot))
                                {
                                    // Erstes auswählen
                                    firstPlot = p.Key;
                                    selIndex = index;
                                }

                                if (calcMan.CurrentCalculation.Input.TechData_SelectedDraw == p.Key)
                                {
                                    // Merker auswählen
                                    firstPlot = p.Key;
                                    selIndex = index;
                                }
                            }
                        }
                        // The drawing list is enabled only with two or more choices; a single
                        // drawing is still shown but cannot be switched.
                        comboBoxDimDraw.Enabled = comboBoxDimDraw.Items.Count > 1;
                        // Setting SelectedIndex on the freshly cleared list raises
                        // comboBoxDimDraw_SelectedIndexChanged, which stores the key and loads the
                        // same drawing through that handler too.
                        comboBoxDimDraw.SelectedIndex = selIndex;
                        pictureBoxDim.Image = LoadBitmap(firstPlot);
                        pictureBoxDim.Show();
                        dataGridViewLegend.Show();

                        // Each legend entry is split at its last '|': "a|b|c" gives "a|b" in
                        // column 0 and "c" in column 1. An entry without '|' gives an index of -1,
                        // so Substring throws, and the catch below then hides the picture and
                        // legend.
                        List<string> DimDrawingLegend = this.calcMan.CurrentCalculation.GetDimDrawingLegend(firstPlot);
                        if (DimDrawingLegend != null && DimDrawingLegend.Count > 0)
                        {
                            int j = 0;
                            foreach (string s in DimDrawingLegend)
                            {
                                int LeglasIndx = s.LastIndexOf('|');
                                string strLeft = s.Substring(0, LeglasIndx);
                                string strRigth = s.Substring(LeglasIndx + 1);
                                this.dataGridViewLegend.Rows.Add();
                                this.dataGridViewLegend.Rows[j].Cells[0].Value = strLeft;
                                this.dataGridViewLegend.Rows[j].Cells[1].Value = strRigth;
                                j++;
                            }
                            // The legend grid sizes itself to its content and is disabled, so it
                            // only displays.
                            this.dataGridViewLegend.AutoSize = true;
                            this.dataGridViewLegend.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            this.dataGridViewLegend.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            this.dataGridViewLegend.Enabled = false;
                        }
                    }
                }
                catch
                {
                    // Drawing failures only hide the picture and legend; the CAD download part
                    // below still runs.
                    pictureBoxDim.Hide();
                    dataGridViewLegend.Hide();
                }

                // CAD-Download
                labelDimTitleDrawings.Show();
                // Showing the grid and hiding the hint undoes the empty state that
                // UpdateDimensionTab set when no compressor was available.
                dataGridViewDim.Show();
                labelHintDim.Hide();

                // Neu laden
                cadlist = calcMan.CurrentCalculation.GetCADDownloadLinks(c.Tag);

                // The CAD list is looked up by the raw Tag, not the internal name. A null list or
                // null Data leaves the grid empty apart from the resize below.
                if (cadlist != null && cadlist.Data != null)
                {
                    // Row 0 is a heading made of localized tokens, which is why data rows start at
                    // rindex 1.
                    dataGridViewDim.Rows.Add();

                    dataGridViewDim.Rows[0].DefaultCellStyle.Padding = new Padding(3, 0, 3, 3);
                    dataGridViewDim.Rows[0].DefaultCellStyle.BackColor = colorHDLN1;
                    dataGridViewDim.Rows[0].DefaultCellStyle.Font = fontTableHdr2Bold;

                    dataGridViewDim.Rows[0].Cells[0].Value = MyUser.GetToken("WEB_CADDownloadFormat", null);   // Dateiformat
                    dataGridViewDim.Rows[0].Cells[1].Value = MyUser.GetToken("WEB_CADDownloadLink", null);     // Dateiname
                    dataGridViewDim.Rows[0].Cells[2].Value = MyUser.GetToken("WEB_CADDownloadSize", null);     // Dateigröße
                    dataGridViewDim.Rows[0].Cells[3].Value = MyUser.GetToken("WEB_CADDownloadDate", null);     // letzte Änderung
                    dataGridViewDim.Rows[0].Cells[4].Value = MyUser.GetToken("WEB_CADDownloadTypes", null);    // Typen / Bemerkung

                    int rindex = 1;
                    foreach (Tordalio.CADDownloadLinksResultList.datarow row in cadlist.Data)
                    {
                        dataGridViewDim.Rows.Add();

                        // Format
                        string format = row.is3D ? "3D (stp)" : "2D (dxf)";
                        // Only is3D decides the format label: true gives the 3D/stp text, false
                        // gives the 2D/dxf text.
                        dataGridViewDim.Rows[rindex].Cells[0].Value = format;

                        // Name
                        if (!string.IsNullOrEmpty(row.link))
                        {
                            // process Link
                            DataGridViewLinkCell linkcell = new DataGridViewLinkCell();
                            // The link shows the file name, while Tag and tooltip hold row.link
                            // exactly as delivered; unlike tech-data links, no scheme is added.
                            linkcell.Value = row.fname;
                            linkcell.Tag = row.link;
                            linkcell.ToolTipText = row.link;
                            linkcell.LinkColor = Color.Navy;
                            ReplaceCell(dataGridViewDim.Rows[rindex], 1, linkcell);
                        }
                        else
                        {
                            // Without a link, the file name appears as plain text.
                            dataGridViewDim.Rows[rindex].Cells[1].Value = row.fname;
                        }

                        // Size
                        dataGridViewDim.Rows[rindex].Cells[2].Value = row.fsize;

                        // Datum
                        dataGridViewDim.Rows[rindex].Cells[3].Value = row.fdate;

                        // Bemerkung/Typen
                        format = row.types;
                        // The note goes on its own line under the types, reusing the format
                        // variable: types "X" and note "Y" give "X\nY". An empty note leaves the
                        // types alone.
                        if (!string.IsNullOrEmpty(row.note))
                        {
                            format += "\n" + row.note;
                        }
                        dataGridViewDim.Rows[rindex].Cells[4].Value = format;

                        rindex++;
                    }

                    // Size of Table
                    int w = 30;
                    // w starts with 30 spare pixels and adds each column's width. Columns wider
                    // than 500 are capped at 500 and set to wrap. Example: widths 80, 200, 60, 90
                    // and 700 become 80, 200, 60, 90 and 500, so w = 30 + 930 = 960.
                    foreach (DataGridViewColumn col in dataGridViewDim.Columns)
                    {
                        if (col.Width > 500)
                        {
                            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                            col.Width = 500;
                        }
                        w += col.Width;
                    }

                    // h adds 30 spare pixels to the height of every row, including heading row 0,
                    // using the heights at this moment, before the resize calls below.
                    int h = 30;
                    foreach (DataGridViewRow row in dataGridViewDim.Rows)
                    {
                        h += row.Height;
                    }

                    dataGridViewDim.Size = new Size(w, h);
                }

                // These resize calls run for every selected compressor, including when no CAD list
                // came back.
                dataGridViewDim.AutoResizeColumns();
                dataGridViewDim.AutoResizeRows();
            }
        }

        /// <summary>
        /// Records the chosen drawing's key in the calculation input and shows that drawing with
        /// its legend grid.
        /// </summary>
        private void comboBoxDimDraw_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem<string> c = this.comboBoxDimDraw.SelectedItem as ComboBoxItem<string>;
            // The key is kept in the input, so comboBoxDimCompr_SelectedIndexChanged can preselect
            // it for any compressor offering the same key.
            calcMan.CurrentCalculation.Input.TechData_SelectedDraw = c.Tag;

            pictureBoxDim.Image = LoadBitmap(c.Tag);
            pictureBoxDim.Show();
            dataGridViewLegend.Show();
        }

        /// <summary>
        /// Opens the CAD file link stored in a link cell's Tag. Non-link cells are ignored because
        /// the as cast yields null.
        /// </summary>
        private void dataGridViewDim_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewLinkCell cell = dataGridViewDim.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
            if (cell != null)
            {
                string url = (string)cell.Tag;

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The address from row.link goes to the shell as it is. If it fails, the
                    // WIN_ErrOpenLink message is shown.
                    System.Diagnostics.Process.Start(url);
                    this.Cursor = Cursors.Arrow;
                }
                catch (Exception)
                {
                    MessageBox.Show(MyUser.GetToken("WIN_ErrOpenLink", null), this.Text);
                }
            }
        }

        /// <summary>
        /// Undoes every selection, so the CAD grid never shows a highlight.
        /// </summary>
        private void dataGridViewDim_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                e.Cell.Selected = false;
            }
        }

        /// <summary>
        /// Shows the current module's info text as HTML in webInfo, but only when the info tab is
        /// selected or ForceAlways is passed. A null text gives an empty page, and any exception
        /// also blanks the page.
        /// </summary>
        private void UpdateInfoTab(TabUpdateMode updateMode = TabUpdateMode.Normal)
        {
            if (tabControl1.SelectedTab == tabPageInfo || updateMode == TabUpdateMode.ForceAlways)
            {
                try
                {
                    // The return value is not used; ModulData is read on the next line.
                    calcMan.CurrentCalculation.GetModulData();
                    string infotext = this.calcMan.CurrentCalculation.ModulData.ModulInfoText;
                    infotext = infotext ?? "";
                    // DocumentText loads the string as HTML content rather than as a location.
                    webInfo.DocumentText = infotext;
                }
                catch
                {
                    webInfo.DocumentText = "";
                }
            }
        }

        /// <summary>
        /// Builds the documentation grid from differentCompressors plus the TORNEVAN type, if there
        /// is one. Headings span all four columns, and documents become link rows that
        /// dataGridViewDoc_CellContentClick opens. It runs only when the docu tab is selected or
        /// ForceAlways is passed.
        /// </summary>
        private void UpdateDocumentationTab(TabUpdateMode updateMode = TabUpdateMode.Normal)
        {
            if (tabControl1.SelectedTab == tabPageDocu || updateMode == TabUpdateMode.ForceAlways)
            {
                // The heading label is refreshed from the localized PAR_Doku token on every
                // rebuild.
                this.labelDocuHdLn.Text = MyUser.GetToken("PAR_Doku", null);

                dataGridViewDoc.Rows.Clear();
                // User resizing is switched off, so widths and heights come only from the
                // auto-resize calls at the end.
                dataGridViewDoc.AllowUserToResizeColumns = false;
                dataGridViewDoc.AllowUserToResizeRows = false;

                if (differentCompressors.Count == 0)
                {
                    // Rows.Add with one value creates a single row with the hint text in column 0.
                    dataGridViewDoc.Rows.Add(NoTypeSelectedText);
                }
                else
                {
                    // The compressors are copied into a SortedDictionary, so GetTechDocuList
                    // receives them ordered by key with the default string comparer.
                    SortedDictionary<string, string> comprSortedList = new SortedDictionary<string, string>();
                    foreach (KeyValuePair<string, string> p in differentCompressors)
                    {
                        comprSortedList.Add(p.Key, p.Value);
                    }

                    // Sonderfall fuer TORNEVAN 
                    string acptype = calcMan.CurrentCalculation.GetTornevanType();
                    // The TORNEVAN type is added whenever GetTornevanType returns non-blank text,
                    // with the type as both key and value, without checking the module.
                    if (!string.IsNullOrWhiteSpace(acptype))
                    {
                        comprSortedList.Add(acptype, acptype);
                    }

                    Tordalio.TechDocuResultList dataTable = calcMan.CurrentCalculation.GetTechDocuList(comprSortedList);
                    if (dataTable.Data.Count > 0)
                    {
                        bool odd = false;
                        // All rows are created at once, and i walks them in step with the
                        // enumeration of Data, so the row order equals Data's enumeration order.
                        dataGridViewDoc.Rows.Add(dataTable.Data.Count);
                        int i = -1;
                        foreach (KeyValuePair<string, Tordalio.TechDocuResultList.datarow> kvp in dataTable.Data)
                        {
                            i++;
                            Tordalio.TechDocuResultList.datarow row = kvp.Value;

                            string data;
                            // Heading rows span four columns with the bold heading font. An empty
                            // title shows as "?", and odd is reset, so the first document after a
                            // heading is unshaded.
                            if (row.isheadln)
                            {
                                dataGridViewDoc.Rows[i].DefaultCellStyle.Padding = new Padding(3, 0, 3, 3);

                                GalreVel.DataGridViewTextBoxCellEx c = dataGridViewDoc.Rows[i].Cells[0] as GalreVel.DataGridViewTextBoxCellEx;

                                c.Style.Font = fontTableHdr2Bold;
                                c.Style.BackColor = colorHDLN1;

                                data = row.headlntitle;
                                if (string.IsNullOrEmpty(data))
                                {
                                    data = "?";
                                }
                                c.Value = data;
                                c.ColumnSpan = 4;
                                odd = false;
                            }
                            else
                            {
                                // An empty docucode shows as "?", both in the plain cell and in
                                // the link that replaces it.
                                data = row.docucode;
                                if (string.IsNullOrEmpty(data))
                                {
                                    data = "?";
                                }

                                dataGridViewDoc.Rows[i].DefaultCellStyle.Padding = new Padding(3, 3, 3, 3);

                                dataGridViewDoc.Rows[i].Cells[0].Value = data;

                                if (string.IsNullOrEmpty(row.htmlurl))
                                {
                                    // Format
                                    dataGridViewDoc.Rows[i].Cells[1].Value = row.format;

                                    // process Link
                                    DataGridViewLinkCell linkcell = new DataGridViewLinkCell();
                                    // The link shows the docucode, while Tag holds the whole
                                    // datarow rather than a string;
                                    // dataGridViewDoc_CellContentClick casts it back to read
                                    // urlHPDownload.
                                    linkcell.Value = data;
                                    linkcell.Tag = row;
                                    linkcell.ToolTipText = row.urlHPDownload;
                                    linkcell.LinkColor = Color.Navy;
                                    // Column 0's plain value, written just before, gives way to
                                    // the link cell.
                                    ReplaceCell(dataGridViewDoc.Rows[i], 0, linkcell);
                                }
                                else
                                {
                                    // Format
                                    dataGridViewDoc.Rows[i].Cells[1].Value = row.format;

                                    // process Link
                                    DataGridViewLinkCell linkcell = new DataGridViewLinkCell();
                                    linkcell.Value = data;
                                    linkcell.Tag = row;
                                    linkcell.ToolTipText = row.urlHPDownload;
                                    linkcell.LinkColor = Color.Navy;
                                    ReplaceCell(dataGridViewDoc.Rows[i], 0, linkcell);
                                }
                                // grau statt schwarz
                                dataGridViewDoc.Rows[i].Cells[1].Style.ForeColor = Color.DimGray;
                                   
                                // Language and title are written only when non-empty; otherwise
                                // those cells stay blank.
                                data = row.lang;
                                if (!string.IsNullOrEmpty(data))
                                {
                                    dataGridViewDoc.Rows[i].Cells[2].Value = data;
                                    // grau statt schwarz
                                    dataGridViewDoc.Rows[i].Cells[2].Style.ForeColor = Color.DimGray;
                                }
                                data = row.docutitle;
                                if (!string.IsNullOrEmpty(data))
                                {
                                    dataGridViewDoc.Rows[i].Cells[3].Value = data;
                                    // schwarz (bleibt wie's ist)
                                }

                                // Uses the same zebra rule as the tech-data grid: shade, then
                                // flip, so the second, fourth and later documents after a heading
                                // are WhiteSmoke.
                                if (odd)
                                {
                                    dataGridViewDoc.Rows[i].DefaultCellStyle.BackColor = Color.WhiteSmoke;
                                }
                                odd = !odd;
                            }
                        }
                    }
                }

                // Resizing also runs for the single no-type row.
                dataGridViewDoc.AutoResizeColumns();
                dataGridViewDoc.AutoResizeRows();
            }
        }

        /// <summary>
        /// Undoes every selection, so the documentation grid never shows a highlight.
        /// </summary>
        private void dataGridViewDoc_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                e.Cell.Selected = false;
            }
        }

        /// <summary>
        /// Opens a clicked document link. The cell's Tag is the datarow set in
        /// UpdateDocumentationTab, and its urlHPDownload is what goes to the shell.
        /// </summary>
        private void dataGridViewDoc_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewLinkCell cell = dataGridViewDoc.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
            if (cell != null)
            {
                Tordalio.TechDocuResultList.datarow row = (Tordalio.TechDocuResultList.datarow)cell.Tag;

                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // A failure to start the handler shows the localized WIN_ErrOpenLink message.
                    Process.Start(row.urlHPDownload);

                    this.Cursor = Cursors.Arrow;
                }
                catch (Exception)
                {
                    MessageBox.Show(MyUser.GetToken("WIN_ErrOpenLink", null), this.Text);
                }
            }
        }

        /// <summary>
        /// Points webTraining at the module's training HTML when the training tab is selected or
        /// ForceAlways is passed. An empty path leaves the browser on whatever it showed before,
        /// and new Uri needs an absolute path or address here.
        /// </summary>
        private void UpdateTrainingTab(TabUpdateMode updateMode = TabUpdateMode.Normal)
        {
            if (tabControl1.SelectedTab == tabPageTraining || updateMode == TabUpdateMode.ForceAlways)
            {
                string trainingHtmlPath = calcMan.CurrentCalculation.GetModulTrainingHTMLPath();
                if (!string.IsNullOrEmpty(trainingHtmlPath))
                {
                    webTraining.Url = new Uri(trainingHtmlPath);
                }
            }
        }

        /// <summary>
        /// Creates modelSelection on the first call and subscribes ModuleChanged only then. Later
        /// calls clear and refill the same control, so the handler is never attached twice. After
        /// filling, the current module is selected.
        /// </summary>
        private void CreateModelSelectionControl()
        {
            if (modelSelection == null)
            {
                modelSelection = new UcModelSelection();
                modelSelection.ModuleChanged += modelSelection_ModuleChanged;
            }
            else
            {
                modelSelection.Clear();
            }

            foreach (KeyValuePair<Tordalio.enModulID, string> m in calcMan.CurrentCalculation.GetListOfCalcModules())
            {
                // Every module except TORNEVAN is added; TORNEVAN is added only when the user has
                // EnableTORNEVAN.
                if (MyUser.EnableTORNEVAN || m.Key != Tordalio.enModulID.TORNEVAN)
                    modelSelection.AddModel(m.Value, m.Key);
            }

            // The selection is set after the list is filled, so it can match an added entry.
            modelSelection.SelectedModule = calcMan.CurrentCalculation.InheritedModule;
        }

        /// <summary>
        /// Maps a style name to font, background colour and borders, using case-sensitive exact
        /// matching. OPPOINT uses the bold header font and HDLN1 the small bold font; the other
        /// names use the small font. Names containing STD3 add a 1-wide silver bottom border, and
        /// names ending in circ2 add a 1-wide silver left border. Example: "STD3_circ2" gives
        /// colorSTD3_circ2 with both borders.
        /// </summary>
        private TableStyle GetTableStyle(string styleName)
        {
            // A new TableStyle is created per call, so a caller changing it does not affect other
            // callers; the fonts and colours come from form fields.
            TableStyle ts = new TableStyle();
            switch (styleName)
            {
                case "OPPOINT":
                    ts.Font = fontTableHdr2Bold;
                    ts.BkColor = colorOPPNT;
                    break;

                case "HDLN1":
                    ts.Font = fontTableSmallBold;
                    ts.BkColor = colorHDLN1;
                    break;

                case "HDLN1_circ":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN1_circ;
                    break;

                case "HDLN1_leg":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN1_leg;
                    break;

                case "HDLN1_small":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN1_small;
                    break;

                case "HDLN2":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN2;
                    break;

                case "HDLN2_leg":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN2_leg;
                    break;

                case "HDLN2_sys":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN2_sys;
                    break;

                case "HDLN2_circ":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN2_circ;
                    break;

                case "HDLN2_small":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorHDLN2_small;
                    break;

                case "STD":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD;
                    break;

                case "STD_leg":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD_leg;
                    break;

                case "STD_sys":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD_sys;
                    break;

                case "STD_circ":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD_circ;
                    break;

                case "STD_circ2":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD_circ2;
                    // Among the STD variants, only circ2 gets a left border, without a bottom
                    // border.
                    ts.LeftBorderWidth = 1;
                    ts.BorderColor = Color.Silver;

                    break;

                case "STD_cr":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD_cr;
                    break;

                case "STD3":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD3;
                    // The STD3 family differs from the plain STD family by this bottom line.
                    ts.BottomBorderWidth = 1;
                    ts.BorderColor = Color.Silver;
                    break;

                case "STD3_leg":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD3_leg;
                    ts.BottomBorderWidth = 1;
                    ts.BorderColor = Color.Silver;
                    break;

                case "STD3_sys":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD3_sys;
                    ts.BottomBorderWidth = 1;
                    ts.BorderColor = Color.Silver;
                    break;

                case "STD3_circ":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD3_circ;
                    ts.BottomBorderWidth = 1;
                    ts.BorderColor = Color.Silver;
                    break;

                case "STD3_circ2":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD3_circ2;
                    ts.LeftBorderWidth = 1;
                    ts.BottomBorderWidth = 1;
                    ts.BorderColor = Color.Silver;
                    break;

                case "STD3_cr":
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorSTD3_cr;
                    ts.BottomBorderWidth = 1;
                    ts.BorderColor = Color.Silver;
                    break;

                // Unknown names, different casing and a null name all end here, since a switch on
                // a null string takes the default branch.
                default:
                    ts.Font = fontTableSmall;
                    ts.BkColor = colorDefault;
                    break;
            }

            return ts;
        }

        /// <summary>
        /// Writes CSV text after asking through SaveOrShowDialog. If SaveFile is set, a save dialog
        /// picks the path; otherwise a temporary path is used. The text is then written, and if
        /// OpenFile is set the file is opened. Cancelling either dialog writes nothing.
        /// </summary>
        private void SaveCsvFile(string content)
        {
            // Protokoll-Daten als .csv ausgeben
            SaveOrShowDialog dlg = new SaveOrShowDialog(MyUser);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileName;

                // SaveFile and OpenFile are read separately, so a file can be both saved to the
                // chosen path and then opened.
                if (dlg.SaveFile)
                {
                    // Datei speichern
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = MyUser.GetToken("WIN_FileFilterCSV", null);
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.OverwritePrompt = true;
                    // DefaultExt adds ".csv" when the user types a name without an extension;
                    // OverwritePrompt asks before an existing file is replaced.
                    saveFileDialog.DefaultExt = "csv";

                    if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    fileName = saveFileDialog.FileName;
                }
                else
                {
                    // Erzeuge tmp-file für open
                    fileName = Path.GetTempFileName() + ".csv";
                }

                // For the open-only case, Path.GetTempFileName creates an empty file under its
                // returned name, and the CSV goes to that name plus ".csv", a second file whose
                // extension lets the shell pick the CSV handler.
                try
                {
                    // FileMode.Create truncates an existing file, which the save dialog has
                    // already confirmed.
                    using (System.IO.FileStream fs = new FileStream(fileName, FileMode.Create))
                    {
                        // Encoding.Default turns the text into bytes of the platform's default
                        // encoding; GetBytes writes no byte order mark.
                        byte[] bytes = System.Text.Encoding.Default.GetBytes(content);
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Close();

                    }
                    // If opening fails, the written file is deleted, whether it was the temporary
                    // file or the file the user chose, and WIN_ErrShowFile is shown.
                    if (dlg.OpenFile)
                    {
                        try
                        {
                            System.Diagnostics.Process.Start(fileName);
                        }
                        catch (Exception)
                        {
                            File.Delete(fileName);
                            MessageBox.Show(MyUser.GetToken("WIN_ErrShowFile", null), this.Text);
                        }
                    }
                }
                catch (Exception)
                {
                    // Failures while writing, or in the delete above, show WIN_ErrSaveFile.
                    MessageBox.Show(MyUser.GetToken("WIN_ErrSaveFile", null), this.Text);
                }
            }
        }

        /// <summary>
        /// Replaces each "/websoftware/img/" marker in the HTML with the local images directory in
        /// forward-slash form. A segment that contains ".pdf" anywhere before the next marker loses
        /// the marker without getting the directory. Example: "a/websoftware/img/x.png" gives "a" +
        /// directory + "x.png". HTML with fewer than two non-empty pieces is returned unchanged.
        /// </summary>
        private string UpdateHtmlImagePaths(string html)
        {
            // RemoveEmptyEntries means a marker at the very start leaves no empty first piece, so
            // that piece gets no directory at i = 0, and adjacent markers merge.
            string[] arr = html.Split(new string[] { "/websoftware/img/" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length > 1)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string newString = Tordalio.GlobalOptions.PathToImagesDirectory;
                // Backslashes become forward slashes for use in HTML. The directory is inserted
                // directly before the file part, so it has to end with a separator for the names
                // to join correctly.
                newString = newString.Replace('\\', '/');
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i > 0 && !arr[i].Contains(".pdf"))
                    {
                        sb.Append(newString);
                    }
                    sb.Append(arr[i]);
                }
                html = sb.ToString();
            }

            return html;
        }

        /// <summary>
        /// Shows or hides the five info controls and resizes the right splitter to match.
        /// Collapsing saves the current distance in rightSplitterPositionLast, shrinks the panel to
        /// the check box height and fixes the splitter. Expanding restores the saved distance and
        /// unfixes the splitter only for CO2; other modules get rightSplitterPosition, and the
        /// fixed state stays as it was.
        /// </summary>
        private void checkBoxMoreInfo_CheckedChanged(object sender, EventArgs e)
        {
            PictureBox pbProduct = pictureBoxProductImage;   // nur aus Gründen der Lesbarkeit
            PictureBox pbSchema = pictureBoxSchemaDrawing;   // nur aus Gründen der Lesbarkeit

            // The chained assignment gives all five controls the check box's state.
            pictureBoxThDiagram.Visible = labelLegendRight.Visible = labelLegendLeft.Visible =
                pbSchema.Visible = pbProduct.Visible = checkBoxMoreInfo.Checked;

            if (checkBoxMoreInfo.Checked)
            {
                if (calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.CO2)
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
                rightSplitterPositionLast = splitContainerRight.SplitterDistance;
                // The splitter distance becomes the check box height.
                splitContainerRight.SplitterDistance = checkBoxMoreInfo.Height;
                splitContainerRight.IsSplitterFixed = true;
            }
        }

        /// <summary>
        /// Refreshes the product picture and the schema drawing. CO2 is handed to
        /// UpdateCO2SchemaAndPhDiagram. Other modules hide the legends and diagram, show either an
        /// EER diagram or the product image, and draw the schema labels onto a copy of a cached
        /// schema bitmap.
        /// </summary>
        private void UpdateInfoPanel()
        {
            if (calcMan.CurrentCalculation.InheritedModule == Tordalio.enModulID.CO2)
            {
                this.UpdateCO2SchemaAndPhDiagram();
            }
            else
            {
                labelLegendLeft.Visible = false;
                labelLegendRight.Visible = false;
                pictureBoxThDiagram.Visible = false;
                Bitmap bmp = null;

                try
                {
                    // In EER mode the diagram is built, and currentProcductImageFile is cleared,
                    // so the next non-EER call finds a different name and loads the product image.
                    if (calcMan.CurrentCalculation.Input.ModeEER)
                    {
                        bmp = CreateEERDiagram();
                        currentProcductImageFile = "";
                    }
                    else
                    {
                        // The product bitmap is loaded only when the returned file name differs
                        // from currentProcductImageFile.
                        string file = calcMan.CurrentCalculation.GetProductImg(false);
                        if (file != this.currentProcductImageFile)
                        {
                            bmp = LoadBitmap(file);
                            file = currentProcductImageFile;
                        }
                    }
                }
                catch (Exception)
                { }

                // Whatever bmp holds after the try, including null when an exception occurred,
                // becomes the product picture.
                pictureBoxProductImage.Image = bmp;

                try
                {
                    Tordalio.SchemaDrawingDataResult result = calcMan.CurrentCalculation.GetSchemaDrawingData();
                    // The schema path is the images directory, then schema\400x240, then the
                    // result's FileName with ".png"; FileName "s1" gives …\schema\400x240\s1.png.
                    string file = Path.Combine(Tordalio.GlobalOptions.PathToImagesDirectory, "schema\\400x240");
                    file = Path.Combine(file, result.FileName + ".png");

                    if (File.Exists(file))
                    {
                        // The cached bitmap is reloaded only when the path changes or nothing is
                        // cached, and the old one is disposed first.
                        if (file != this.currentSchemaImageFile || this.currentSchemaImage == null)
                        {
                            if (this.currentSchemaImage != null)
                                this.currentSchemaImage.Dispose();

                            this.currentSchemaImage = LoadBitmap(file);
                            this.currentSchemaImageFile = file;
                        }
                  
                        // Labels are drawn on a clone, so currentSchemaImage stays unmarked and
                        // labels from one result never carry into the next.
                        bmp = (Bitmap)currentSchemaImage.Clone();

                        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
                        // A 12-pixel generic sans-serif font in GraphicsUnit.Pixel gives the text
                        // the same pixel size regardless of the bitmap's resolution.
                        System.Drawing.Font arialFont =  new Font(FontFamily.GenericSansSerif,12, FontStyle.Regular, GraphicsUnit.Pixel);

                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                        // Each point with non-blank text gets a white box the size MeasureString
                        // reports, with its top-left corner at (x, y), and black text at the same
                        // corner, so the label stays readable over the drawing. Points with blank
                        // text are skipped.
                        foreach (Tordalio.SchemaDrawingDataResult.datarow point in result.Point)
                        {
                            if (!string.IsNullOrWhiteSpace(point.text))
                            {
                                SizeF size = g.MeasureString(point.text, arialFont);
                                g.FillRectangle(System.Drawing.Brushes.White, (float)point.x, (float)point.y, size.Width, size.Height);
                                g.DrawString(point.text, arialFont, System.Drawing.Brushes.Black, new PointF((float)point.x, (float)point.y));
                            }
                        }

                        g.Flush();
                        // The labelled clone becomes the shown schema; the cached original stays
                        // in currentSchemaImage.
                        pictureBoxSchemaDrawing.Image = bmp;
                    }
                    else
                    {
                        // A missing schema file clears the picture, and so does any exception in
                        // this block.
                        pictureBoxSchemaDrawing.Image = null;
                    }
                }
                catch (Exception)
                {
                    pictureBoxSchemaDrawing.Image = null;
                }
            }
        }
    }
}
