using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace GalreVel
{
    /// <summary>
    /// A region (closed) or line (open) of a limit diagram, in data coordinates.
    /// </summary>
    [Serializable]
    public class RegionData
    {
        public bool IsClosed { get; set; }
        public int fillStyle;
        public int lineStyle;
        /// <summary>Text shown as tool tip over the region.</summary>
        public string hint;
        public List<PathSegment> segments = new List<PathSegment>();
        /// <summary>Outline built by <see cref="MakePath"/>.</summary>
        [NonSerialized]
        public GraphicsPath path;

        /// <summary>
        /// Builds <see cref="path"/> from the segments: each segment runs to the start of the next one
        /// (the last one back to the first if the region is closed).
        /// </summary>
        public void MakePath()
        {
            // The old path is disposed to release its GDI+ resources before it is replaced.
            if (path != null)
                path.Dispose();
            path = new GraphicsPath();
            // An open line with n points draws n - 1 pieces; with no segments count is -1 and
            // nothing is added.
            int count = IsClosed ? segments.Count : segments.Count - 1;
            for (int i = 0; i < count; i++)
            {
                PathSegment seg = segments[i];
                PathSegment next = segments[(i + 1) % segments.Count];
                // Control points belong to the segment where the curve starts.
                BezierPathSegment bezier = seg as BezierPathSegment;
                if (bezier != null)
                    path.AddBezier(seg.StartX, seg.StartY, bezier.Ctrl1X, bezier.Ctrl1Y, bezier.Ctrl2X, bezier.Ctrl2Y, next.StartX, next.StartY);
                else
                    path.AddLine(seg.StartX, seg.StartY, next.StartX, next.StartY);
            }
            if (IsClosed)
                path.CloseFigure();
        }
    }
}
