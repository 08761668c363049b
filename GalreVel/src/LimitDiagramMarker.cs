using System.Drawing;

namespace GalreVel
{
    /// <summary>
    /// A numbered operating point shown in a limit diagram (data coordinates).
    /// </summary>
    public class LimitDiagramMarker
    {
        public bool Show { get; set; }
        public PointF Position { get; set; }
    }
}
