using System.Windows.Forms;

namespace GalreVel
{
    /// <summary>
    /// Text column whose cells are <see cref="DataGridViewTextBoxCellEx"/> (column span, own borders).
    /// </summary>
    public class DataGridViewTextBoxColumnEx : DataGridViewTextBoxColumn
    {
        public DataGridViewTextBoxColumnEx()
        {
            // New cells are cloned from this template, so they get span and border support.
            CellTemplate = new DataGridViewTextBoxCellEx();
        }
    }
}
