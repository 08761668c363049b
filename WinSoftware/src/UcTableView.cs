/*
 * Arranges a fixed top-down column of captions, range combo boxes, two read-only grids and
 * download links inside one scrolling FlowLayoutPanel. The combo boxes, grids, legend label and
 * links are public fields, and the other captions are string properties, so the owner fills and
 * handles all of them from outside. This class only builds and arranges the controls, and it keeps
 * no data of its own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WinSoftware
{
    /// <summary>
    /// Capacity table view: range selection (evaporating temperature start/step, up to three condensing temperatures),
    /// the result table, its legend and the links to the CSV downloads. Filled by ProjectForm.UpdateTableView.
    /// </summary>
    public class UcTableView : UserControl
    {
        /// <summary>
        /// The labels created with true are bold headings; the others keep the default font.
        /// </summary>
        private readonly Label labelTitle = NewLabel(true);
        private readonly Label labelT0 = NewLabel(true);
        private readonly Label labelT0Start = NewLabel(false);
        private readonly Label labelT0Step = NewLabel(false);
        private readonly Label labelTc = NewLabel(true);
        private readonly Label labelTcValues = NewLabel(false);
        private readonly Label labelLegendTitle = NewLabel(true);
        private readonly Label labelFormula = NewLabel(false);

        /// <summary>
        /// Created with no items; the owner fills them and handles their selection.
        /// </summary>
        public readonly ComboBox CbT0Start = NewComboBox();
        public readonly ComboBox CbT0Step = NewComboBox();
        public readonly ComboBox CbTc1 = NewComboBox();
        public readonly ComboBox CbTc2 = NewComboBox();
        public readonly ComboBox CbTc3 = NewComboBox();
        /// <summary>
        /// The result grid starts with no columns, which the owner adds. The legend grid gets four
        /// columns here, because the constructor styles its columns 0 and 2.
        /// </summary>
        public readonly DataGridView ResultTable = NewGrid(0);
        public readonly DataGridView LegendTable = NewGrid(4);
        public readonly Label LegendNorm = NewLabel(false);
        public readonly LinkLabel LegendLink = new LinkLabel { AutoSize = true, Margin = new Padding(0, 3, 12, 3) };
        public readonly LinkLabel PolynomLink = new LinkLabel { AutoSize = true, Margin = new Padding(0, 3, 12, 3) };
        public readonly PictureBox LegendLinkImg = NewImage();
        public readonly PictureBox PolynomLinkImg = NewImage();

        public string TableTitle { get { return labelTitle.Text; } set { labelTitle.Text = value; } }
        public string T0Text { get { return labelT0.Text; } set { labelT0.Text = value; } }
        public string T0Start { get { return labelT0Start.Text; } set { labelT0Start.Text = value; } }
        public string T0Step { get { return labelT0Step.Text; } set { labelT0Step.Text = value; } }
        public string TcText { get { return labelTc.Text; } set { labelTc.Text = value; } }
        public string TcValues { get { return labelTcValues.Text; } set { labelTcValues.Text = value; } }
        public string LegendTitle { get { return labelLegendTitle.Text; } set { labelLegendTitle.Text = value; } }
        public string Formula { get { return labelFormula.Text; } set { labelFormula.Text = value; } }

        /// <summary>
        /// The controls are added in display order, because the panel stacks its children top-down
        /// without wrapping and scrolls when they are taller than the view.
        /// </summary>
        public UcTableView()
        {
            FlowLayoutPanel rows = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
                Padding = new Padding(6)
            };
            rows.Controls.Add(labelTitle);
            // Each Row puts its controls side by side on one line, in the order given.
            rows.Controls.Add(Row(labelT0, labelT0Start, CbT0Start, labelT0Step, CbT0Step));
            rows.Controls.Add(Row(labelTc, labelTcValues, CbTc1, CbTc2, CbTc3));
            rows.Controls.Add(ResultTable);
            rows.Controls.Add(labelLegendTitle);
            rows.Controls.Add(LegendTable);
            rows.Controls.Add(LegendNorm);
            rows.Controls.Add(Row(LegendLinkImg, LegendLink, PolynomLinkImg, PolynomLink));
            rows.Controls.Add(labelFormula);
            Controls.Add(rows);
            // Both download icons share one resource image.
            LegendLinkImg.Image = PolynomLinkImg.Image = Properties.Resources.buttonDownload;
            // This needs the four columns made by NewGrid(4); with fewer, Columns[2] would not
            // exist.
            LegendTable.Columns[0].DefaultCellStyle.Font = LegendTable.Columns[2].DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            LegendTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;     // sized when filled (UpdateTableView): Mono does not size AllCells columns on value changes
        }

        /// <summary>
        /// The row sizes itself to its children and never wraps, so a row wider than the view makes
        /// the outer panel scroll sideways.
        /// </summary>
        private static FlowLayoutPanel Row(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }

        private static Label NewLabel(bool bold)
        {
            // With UseMnemonic off, an '&' in a caption is shown as it is and not taken as an
            // access key.
            Label label = new Label { AutoSize = true, UseMnemonic = false, Margin = new Padding(3, 6, 3, 3) };
            if (bold)
            {
                // The font is built from SystemFonts.DefaultFont because the method is static and
                // runs in field initializers, before the control's own Font can be used.
                label.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
            }
            return label;
        }

        private static ComboBox NewComboBox()
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        }

        private static PictureBox NewImage()
        {
            return new PictureBox { Size = new Size(16, 16), Margin = new Padding(3, 3, 0, 3), Cursor = Cursors.Hand };
        }

        /// <summary>
        /// Read-only, headerless grids without row adding, deleting or resizing. The columns are
        /// named col0, col1 and so on, with empty header texts.
        /// </summary>
        private static DataGridView NewGrid(int columns)
        {
            DataGridView grid = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None,
                ColumnHeadersVisible = false,
                RowHeadersVisible = false,
                ReadOnly = true,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            for (int i = 0; i < columns; i++)
            {
                grid.Columns.Add("col" + i, "");
            }
            // A cell that becomes selected is deselected at once, so no cell ever stays
            // highlighted.
            grid.CellStateChanged += (s, e) => { if (e.StateChanged == DataGridViewElementStates.Selected) e.Cell.Selected = false; };
            return grid;
        }
    }
}
