using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// This class holds the result of a search for technical documents
    /// </summary>
    public class TechDocuResultList
    {
        /// <summary>
        /// The structure for one line of the result
        /// </summary>
        public struct datarow
        {
            /// <summary>
            /// TRUE is this is a headline and not an item
            /// </summary>
            public bool isheadln;
            
            /// <summary>
            /// The headline text
            /// </summary>
            public string headlntitle;
            
            /// <summary>
            /// The document identifier
            /// </summary>
            public string docucode;
            
            /// <summary>
            /// The document title
            /// </summary>
            public string docutitle;
            
            /// <summary>
            /// The technology / major group the document refers to
            /// </summary>
            public string majorgrp;

            /// <summary>
            /// The subject / minor group the document refers to
            /// </summary>
            public string minorgrp;
            
            /// <summary>
            /// The checksum / path name of the file in the library
            /// </summary>
            public string pathlocal;
            
            /// <summary>
            /// The download link for the SW data
            /// </summary>
            public string urlSWDownload;
            
            /// <summary>
            /// The download link for the HP data
            /// </summary>
            public string urlHPDownload;
            
            /// <summary>
            /// The language of the document
            /// </summary>
            public string lang;
            
            /// <summary>
            /// The link about the content of the file (HTML help)
            /// </summary>
            public string htmlurl;
            
            /// <summary>
            /// TRUE if this is an HTML document
            /// </summary>
            public bool isHtml;

            /// <summary>
            /// The format of the document
            /// </summary>
            public string format;   
        }

        /// <summary>
        /// Kept sorted by key using the default string comparer. Add throws on a duplicate key,
        /// while the indexer overwrites. Rows are structs, so a change must be stored back with
        /// data[key] = row.
        /// </summary>
        private SortedDictionary<string, datarow> data = new SortedDictionary<string, datarow>();

        /// <summary>
        /// The list of documents as a list of data rows
        /// </summary>
        public SortedDictionary<string, datarow> Data {
            get { return data; }
        }
    }
}
