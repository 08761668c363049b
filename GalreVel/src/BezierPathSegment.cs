using System;

namespace GalreVel
{
    /// <summary>
    /// A cubic Bezier segment of a region outline: from its start point over two control points
    /// to the start point of the next segment.
    /// </summary>
    [Serializable]
    public class BezierPathSegment : PathSegment
    {
        public float Ctrl1X { get; set; }
        public float Ctrl1Y { get; set; }
        public float Ctrl2X { get; set; }
        public float Ctrl2Y { get; set; }

        public BezierPathSegment()
        {
        }

        /// <summary>
        /// The start point is kept by the base segment. The end point is not stored here: it is the
        /// start point of the next segment of the outline.
        /// </summary>
        public BezierPathSegment(float startX, float startY, float ctrl1X, float ctrl1Y, float ctrl2X, float ctrl2Y)
            : base(startX, startY)
        {
            Ctrl1X = ctrl1X;
            Ctrl1Y = ctrl1Y;
            Ctrl2X = ctrl2X;
            Ctrl2Y = ctrl2Y;
        }
    }
}
