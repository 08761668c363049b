/*
 * An image cell that treats a null value as "show nothing" everywhere: in new rows, in formatting
 * and in the mouse cursor.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GalreVel
{
    /// <summary>
    /// Clickable image cell: shows the hand cursor over an image and nothing (no "missing image" sign) without one.
    /// </summary>
    public class DataGridViewImageCellEx : DataGridViewImageCell
    {
        /// <summary>
        /// A null default keeps the new-row placeholder blank instead of showing the image cell's
        /// default error image.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get { return null; }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // A null value is returned as null so base formatting can't substitute the error
            // image. Non-null values go through base unchanged.
            return value == null ? null : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        protected override void OnMouseEnter(int rowIndex)
        {
            base.OnMouseEnter(rowIndex);
            // The hand cursor appears only where the cell has a value, so empty cells keep the
            // grid's cursor.
            if (DataGridView != null && GetValue(rowIndex) != null)
                DataGridView.Cursor = Cursors.Hand;
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
            // Resets to Cursors.Default on every leave, whether or not this cell set the hand.
            if (DataGridView != null)
                DataGridView.Cursor = Cursors.Default;
        }
    }
}
