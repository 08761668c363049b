/*
 * Paints one value across several columns. A cell with ColumnSpan above 1 owns the span, and each
 * covered cell, the owner included, finds that owner while painting. The covered cell then lets
 * the owner paint over the summed width of the visible covered columns, clipped to the covered
 * cell's own bounds. Per-side border overrides replace the grid's adjusted border only for the
 * sides that are set. Clone copies the span and the borders, so cells made from a column's
 * CellTemplate keep them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GalreVel
{
    /// <summary>
    /// Text cell that can span the following columns of its row and can set its own borders.
    /// A spanned cell paints its part of the spanning cell (value and style of the spanning cell).
    /// </summary>
    public class DataGridViewTextBoxCellEx : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Never below 1, since the setter clamps every value.
        /// </summary>
        private int columnSpan = 1;

        /// <summary>Number of columns this cell covers (1 = only its own).</summary>
        public int ColumnSpan
        {
            get { return columnSpan; }
            set
            {
                // 0 and negative values become 1. The row is invalidated only when the cell
                // belongs to a grid and to a real row; shared rows report RowIndex -1.
                columnSpan = Math.Max(1, value);
                if (DataGridView != null && RowIndex >= 0)
                    DataGridView.InvalidateRow(RowIndex);
            }
        }

        /// <summary>Borders of the cell; NotSet keeps the border of the grid.</summary>
        public DataGridViewAdvancedCellBorderStyle LeftBorder { get; set; }
        public DataGridViewAdvancedCellBorderStyle TopBorder { get; set; }
        public DataGridViewAdvancedCellBorderStyle RightBorder { get; set; }
        public DataGridViewAdvancedCellBorderStyle BottomBorder { get; set; }

        public override object Clone()
        {
            // base.Clone doesn't know the fields added here, so each is copied by hand. Without
            // this, cells cloned from a template would lose their span and borders.
            DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)base.Clone();
            cell.columnSpan = columnSpan;
            cell.LeftBorder = LeftBorder;
            cell.TopBorder = TopBorder;
            cell.RightBorder = RightBorder;
            cell.BottomBorder = BottomBorder;
            return cell;
        }

        public override DataGridViewAdvancedBorderStyle AdjustCellBorderStyle(DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyleInput,
            DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceholder, bool singleVerticalBorderAdded,
            bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            DataGridViewAdvancedBorderStyle border = base.AdjustCellBorderStyle(dataGridViewAdvancedBorderStyleInput, dataGridViewAdvancedBorderStylePlaceholder,
                singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            const DataGridViewAdvancedCellBorderStyle notSet = DataGridViewAdvancedCellBorderStyle.NotSet;
            // When no side is overridden, the grid's adjusted style is returned unchanged.
            if (LeftBorder == notSet && TopBorder == notSet && RightBorder == notSet && BottomBorder == notSet)
                return border;
            // The base result may be the placeholder object itself, so its sides are read into
            // locals before the placeholder is written. For example, LeftBorder None with the
            // other sides NotSet gives left None, and top, right and bottom from the grid.
            DataGridViewAdvancedCellBorderStyle left = border.Left, top = border.Top, right = border.Right, bottom = border.Bottom;
            dataGridViewAdvancedBorderStylePlaceholder.Left = LeftBorder != notSet ? LeftBorder : left;
            dataGridViewAdvancedBorderStylePlaceholder.Top = TopBorder != notSet ? TopBorder : top;
            dataGridViewAdvancedBorderStylePlaceholder.Right = RightBorder != notSet ? RightBorder : right;
            dataGridViewAdvancedBorderStylePlaceholder.Bottom = BottomBorder != notSet ? BottomBorder : bottom;
            // The per-cell result is written to the placeholder, leaving
            // dataGridViewAdvancedBorderStyleInput unchanged.
            return dataGridViewAdvancedBorderStylePlaceholder;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // FindSpanningCell also returns this cell when its own span is above 1, so a spanning
            // cell paints through PaintSpan too. Only a cell with no spanning cell paints the
            // normal way.
            DataGridViewTextBoxCellEx owner = FindSpanningCell(rowIndex);
            if (owner == null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            DataGridViewColumnCollection columns = DataGridView.Columns;
            // Example: the owner is at column 2 with span 3, this cell is at column 3, and the
            // widths are 80, 60 and 50, all visible. Then left is cellBounds.Left − 80 and width
            // is 80 + 60 + 50 = 190. Hidden columns add nothing to either loop.
            int left = cellBounds.Left, width = 0;
            for (int c = owner.ColumnIndex; c < ColumnIndex; c++)
            {
                if (columns[c].Visible)
                    left -= columns[c].Width;
            }
            // Math.Min with columns.Count keeps a span that reaches past the last column from
            // indexing out of range.
            for (int c = owner.ColumnIndex; c < Math.Min(owner.ColumnIndex + owner.ColumnSpan, columns.Count); c++)
            {
                if (columns[c].Visible)
                    width += columns[c].Width;
            }

            // The owner paints the full span width, so clipping to cellBounds limits it to this
            // cell's part. Saving and restoring the state gives the grid's later painting the
            // original clip.
            GraphicsState state = graphics.Save();
            graphics.SetClip(cellBounds, CombineMode.Intersect);
            // This cell's cellState and advancedBorderStyle are passed, so selection and borders
            // follow the covered cell while the value and style come from the owner.
            owner.PaintSpan(graphics, clipBounds, new Rectangle(left, cellBounds.Top, width, cellBounds.Height), rowIndex, cellState, errorText, advancedBorderStyle, paintParts);
            graphics.Restore(state);
        }

        /// <summary>
        /// Paints this cell over the whole spanned area (the caller clips to its own part).
        /// </summary>
        private void PaintSpan(Graphics graphics, Rectangle clipBounds, Rectangle spanBounds, int rowIndex, DataGridViewElementStates cellState,
            string errorText, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The style, value and formatted value are all taken from the owner for this row,
            // because the covered cell's own value and style arguments aren't used.
            DataGridViewCellStyle style = GetInheritedStyle(null, rowIndex, true);
            object value = GetValue(rowIndex);
            // style is passed by ref so that formatting can change it before base.Paint uses it.
            object formattedValue = GetFormattedValue(value, rowIndex, ref style, null, null, DataGridViewDataErrorContexts.Display | DataGridViewDataErrorContexts.Formatting);
            base.Paint(graphics, clipBounds, spanBounds, rowIndex, cellState, value, formattedValue, errorText, style, advancedBorderStyle, paintParts);
        }

        /// <summary>
        /// The cell of the row (this one or one to the left) whose span covers this cell, or null.
        /// </summary>
        private DataGridViewTextBoxCellEx FindSpanningCell(int rowIndex)
        {
            if (DataGridView == null || rowIndex < 0)
                return null;
            // SharedRow reads the row without unsharing it; this cell uses only the row's cells by
            // column.
            DataGridViewRow row = DataGridView.Rows.SharedRow(rowIndex);
            // Scans leftward from this column, itself included, so the nearest covering cell wins.
            // Example: a cell at column 1 with span 3 covers column 3 because 1 + 3 > 3, but not
            // column 4, because 1 + 3 = 4 is not greater than 4.
            for (int c = ColumnIndex; c >= 0; c--)
            {
                DataGridViewTextBoxCellEx cell = row.Cells[c] as DataGridViewTextBoxCellEx;
                if (cell != null && cell.ColumnSpan > 1 && c + cell.ColumnSpan > ColumnIndex)
                    return cell;
            }
            return null;
        }
    }
}
