using System.Collections.Generic;

namespace GalreVel
{
    /// <summary>
    /// The corners of one region of a limit diagram file (result of <see cref="DiagramSupport.GetRegionCorners"/>).
    /// </summary>
    public class DiagramRegion
    {
        /// <summary>
        /// A corner: its number (1 based) and its values (x, y and, for a Bezier segment, the two control points).
        /// </summary>
        public class CornerPoint
        {
            /// <summary>
            /// Corner numbers start at 1.
            /// </summary>
            public int Number { get; private set; }
            /// <summary>
            /// Holds x and y first, followed by the two control points when the corner starts a
            /// Bezier segment.
            /// </summary>
            public float[] Values { get; private set; }

            public CornerPoint(int number, float[] values)
            {
                Number = number;
                Values = values;
            }
        }

        public string FileName { get; private set; }
        public int FillStyle { get; private set; }
        public LimitDataUnit Unit { get; private set; }
        public List<CornerPoint> Corners { get; private set; }

        /// <summary>
        /// The corner list is kept by reference, so later changes to it show through.
        /// </summary>
        public DiagramRegion(string fileName, int fillStyle, LimitDataUnit unit, List<CornerPoint> corners)
        {
            FileName = fileName;
            FillStyle = fillStyle;
            Unit = unit;
            Corners = corners;
        }
    }
}
