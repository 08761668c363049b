using System.Drawing;

namespace GalreVel
{
    /// <summary>
    /// One legend entry of a limit diagram: a fill/line style pair and its legend image.
    /// </summary>
    public class LimitDataLegend
    {
        /// <summary>
        /// Style numbers are the region's own, looked up in LimitDiagramStyle.
        /// </summary>
        public int FillStyleId { get; set; }
        public int LineStyleId { get; set; }
        /// <summary>
        /// Each CreateLegendInfo call makes new bitmaps; whoever holds the list owns them.
        /// </summary>
        public Bitmap Image { get; set; }
    }
}
