using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// Class producing the result of a catalog request
    /// </summary>
    public class CADDownloadLinksResultList
    {
        /// <summary>
        /// Structure that represents a line of the result
        /// </summary>
        public struct datarow
        {            
            /// <summary>
            /// True if 3D CAD data
            /// </summary>
            public bool is3D;

            /// <summary>
            /// The 2D / 3D drawing identifier
            /// </summary>
            public string id;

            /// <summary>
            /// The file name
            /// </summary>
            public string fname;

            /// <summary>
            /// The link to the file
            /// </summary>
            public string link;

            /// <summary>
            /// The number of bytes of the file
            /// </summary>
            public string fsize;

            /// <summary>
            /// The file date
            /// </summary>
            public string fdate;

            /// <summary>
            /// A help information about the content of the file
            /// </summary>
            public string types;

            /// <summary>
            /// A note
            /// </summary>
            public string note;

            /// <summary>
            /// Link to the drawing in a legacy format 
            /// </summary>
            public string leglink;

            /// <summary>
            /// CAD drawing type DWG / STEP
            /// </summary>
            public string cadformat;
        }

        /// <summary>
        /// List of 2D / 3D drawing references
        /// </summary>
        public List<datarow> Data {
            // Get-only, so the list instance itself cannot be replaced. Because datarow is a
            // struct, Data[i].link = x does not compile; a changed row has to be written back
            // whole, as Data[i] = row.
            get { return data; }
        }

        /// <summary>
        /// Starts empty and is never reassigned here, so Data is never null.
        /// </summary>
        private List<datarow> data = new List<datarow>();      
    }
}
