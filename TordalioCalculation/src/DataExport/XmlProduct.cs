/*
 * Writes one product entity as a Product element. The element first holds the common entity fields
 * from the base class. Then come the archive flag, the software text, the product ratio, a black-
 * or whitelist filter, the categories, the parent series, and the attributes and documents when
 * there are any. ValidateData requires categories, a parent series and attributes, each passing
 * its own check.
 */
using System;
using System.Collections.Generic;

using System.Xml;


namespace Tordalio.DataExport
{
    public class XmlProduct : XmlEntity
    {
        public override enEntityType DataType
        {
            get { return enEntityType.Product; }
        }

        public bool? Archived
        {
            get;
            set;
        }

        public string Software
        {
            get;
            set;
        }

        public string ProductRatio
        {
            get;
            set;
        }

        private List<string> whitelist = new List<string>();

        /// <summary>
        /// Set only if blacklist is empty
        /// </summary>
        public List<string> Whitelist
        {
            get { return whitelist; }
            set { whitelist = value; }
        }

        private List<string> blacklist = new List<string>();

        /// <summary>
        /// Has preference over whitelist
        /// </summary>
        public List<string> Blacklist
        {
            get { return blacklist; }
            set { blacklist = value; }
        }


        XmlFilter filter = new XmlFilter();

        public XmlFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public XmlMultiId Categories
        {
            get;
            set;
        }

        public XmlSingleId ParentSerie
        {
            get;
            set;
        }

        public XmlMultiId Attributes
        {
            get;
            set;
        }

        public XmlMultiId Documents
        {
            get;
            set;
        }

        /// <summary>
        /// Documents is not checked here, and Write accepts it when null.
        /// </summary>
        public override bool ValidateData()
        {
            return base.ValidateData() &&
                Categories != null && Categories.ValidateData() &&
                ParentSerie != null && ParentSerie.ValidateData() &&
                Attributes != null && Attributes.ValidateData();
        }

        public override void Write(System.Xml.XmlWriter wr)
        {

            wr.WriteStartElement("Product");

            base.Write(wr);

            //Archived        
            if (Archived.HasValue)
            {
                wr.WriteElementString("Archived", Archived.Value ? "1" : "0");
            }

            //Software
            if (Software != null)
            {
                wr.WriteStartElement("Software");
                wr.WriteCData(Software);
                wr.WriteEndElement();
            }
            else
            {
                wr.WriteElementString("Software", "");
            }

            //ProductRatio
            if (ProductRatio != null)
            {
                wr.WriteElementString("ProductRatio", ProductRatio);
            }

            //Filter
            bool blacklistfilled = false;
            // When both lists hold values, only the blacklist is written. Example: a Blacklist of
            // ["a"] and a Whitelist of ["b"] give one Filter element of type blacklist holding the
            // value "a".
            if (Blacklist != null && Blacklist.Count > 0)
            {
                blacklistfilled = true; 
                wr.WriteStartElement("Filter");
                wr.WriteElementString("Type", "blacklist");
                wr.WriteStartElement("Values");
                foreach (string v in Blacklist)
                {
                    wr.WriteElementString("Value", v);
                }
                wr.WriteEndElement();
                wr.WriteEndElement();
            }
            if (Whitelist != null && Whitelist.Count > 0 && !blacklistfilled)
            {
                wr.WriteStartElement("Filter");
                wr.WriteElementString("Type", "whitelist");
                wr.WriteStartElement("Values");
                foreach (string v in Whitelist)
                {
                    wr.WriteElementString("Value", v);
                }
                wr.WriteEndElement();
                wr.WriteEndElement();
            }

            //Categories
            if (Categories != null)
            {
                Categories.Write(wr, "Categories");
            }
            else
            {
                wr.WriteElementString("Categories", "");
            }

            //ParentSerie
            ParentSerie.Write(wr, "ParentSerie");

            //Attributes
            if (Attributes != null && Attributes.IdList.Count > 0)
            {
                Attributes.Write(wr, "Attributes");
            }

            //Document
            if (Documents != null && Documents.IdList.Count > 0)
            {
                Documents.Write(wr, "Documents");
            }

            wr.WriteEndElement();
        }
    }
}
