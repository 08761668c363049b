using System;

namespace GalreVel
{
    /// <summary>
    /// A straight segment of a region outline: from its start point to the start point of the next segment.
    /// </summary>
    [Serializable]
    public class PathSegment
    {
        /// <summary>
        /// The end point is not stored here; a segment ends at the start point of the next segment
        /// in its region.
        /// </summary>
        public float StartX { get; set; }
        public float StartY { get; set; }

        public PathSegment()
        {
        }

        public PathSegment(float startX, float startY)
        {
            StartX = startX;
            StartY = startY;
        }
    }
}
