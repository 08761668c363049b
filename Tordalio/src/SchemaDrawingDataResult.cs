using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// This class holds the result of the Schema drawing calculation
    /// </summary>
    public class SchemaDrawingDataResult
    {
        /// <summary>
        /// An element of the result list
        /// </summary>
        public class datarow
        {
            /// <summary>
            /// This type id of the point in the drawing
            /// </summary>
            public enSchemaPoint type;
            
            /// <summary>
            /// The content / text of the point
            /// </summary>
            public string text;
            
            /// <summary>
            /// The screeen position x
            /// </summary>
            public int x;
            
            /// <summary>
            /// The screeen position y
            /// </summary>
            public int y;
        }

        /// <summary>
        /// Points are kept in insertion order. Several points may share the same type.
        /// </summary>
        private List<datarow> point = new List<datarow>();

        /// <summary>
        /// The points of the drawing
        /// </summary>
        public List<datarow> Point {
            get { return point; }
            set { point = value; }
        }

        /// <summary>
        /// The residing background picture to a schema drawing
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Append a new point
        /// </summary>
        /// <param name="type">The point type</param>
        /// <param name="text">The point text</param>
        /// <param name="x">The x position</param>
        /// <param name="y">The y position</param>
        public void AddPoint(enSchemaPoint type, string text, int x, int y)
        {
            // datarow is a class here, unlike the struct rows of the other result lists. Points
            // returned later are references, so editing them changes the stored point.
            datarow p = new datarow();
            p.type = type;
            p.text = text;
            p.x = x;
            p.y = y;

            // Duplicates are not rejected, so adding a type twice keeps both entries.
            point.Add(p);
        }

        /// <summary>
        /// Find a point by type
        /// </summary>
        /// <param name="type">The type to look for</param>
        /// <returns>The point</returns>
        public datarow Find(enSchemaPoint type)
        {
            // Returns the first point added with that type, or null when none matches.
            return point.Find(t => t.type == type);
        }
    }
}
