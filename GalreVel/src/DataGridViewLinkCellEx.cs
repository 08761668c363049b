using System.Windows.Forms;

namespace GalreVel
{
    /// <summary>
    /// Link cell used as a command (open/close a block): it keeps its link colour after being clicked.
    /// </summary>
    public class DataGridViewLinkCellEx : DataGridViewLinkCell
    {
        public DataGridViewLinkCellEx()
        {
            // Off, so a command link keeps its link colour after it has been clicked.
            TrackVisitedState = false;
        }
    }
}
