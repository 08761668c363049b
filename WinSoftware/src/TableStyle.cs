using System.Drawing;

namespace WinSoftware
{
    /// <summary>
    /// Font, colours and cell borders of a result table style (see ProjectForm.GetTableStyle).
    /// </summary>
    public class TableStyle
    {
        public Font Font;
        public Color BkColor = Color.White;
        public Color ForeColor = Color.Black;
        /// <summary>
        /// Border widths start at 0, and the colours default to black on white.
        /// </summary>
        public int LeftBorderWidth;
        public int TopBorderWidth;
        public int RightBorderWidth;
        public int BottomBorderWidth;
        public Color BorderColor = Color.Black;
    }
}
