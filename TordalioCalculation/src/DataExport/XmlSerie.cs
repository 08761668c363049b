/*
 * Writes one series entity as a Serie element. The element first holds the common entity fields
 * from the base class. Then come the optional image, media title and template, the software text,
 * the product-ratio legend, a filter taken from the XmlFilter, any documents, and the categories.
 * ValidateData is stricter than Write: it requires the software text and the specials, documents,
 * products and categories, each passing its own check.
 */
using System;
using System.Collections.Generic;

using System.Xml;


namespace Tordalio.DataExport
{
    public class XmlSerie : XmlEntity
    {
        public override enEntityType DataType
        {
            get { return enEntityType.Serie; }
        }
        public string Image
        {
            get;
            set;
        }
        public string MediaTitle
        {
            get;
            set;
        }
        public string Template
        {
            get;
            set;
        }
        public string Software
        {
            get;
            set;
        }

        public string ProductRatioLegend
        {
            get;
            set;
        }

        private List<string> websites= new List<string>();
        public List<string> Websites
        {
            get { return websites; }
            set { websites = value; }
        }

        XmlFilter filter = new XmlFilter();

        public XmlFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public XmlMultiId Specials
        {
            get;
            set;
        }

        public XmlMultiId Documents
        {
            get;
            set;
        }
        public XmlMultiId Products
        {
            get;
            set;
        }

        public XmlMultiId Categories
        {
            get;
            set;
        }

        public override bool ValidateData()
        {
            return base.ValidateData() &&
                !string.IsNullOrWhiteSpace(Software) &&
                Specials != null && Specials.ValidateData() &&
                Documents != null && Documents.ValidateData() &&
                Products != null && Products.ValidateData() &&
                Categories != null && Categories.ValidateData();
        }

        public override void Write(System.Xml.XmlWriter wr)
        {

            wr.WriteStartElement("Serie");

            base.Write(wr);
            //Image
            if (!string.IsNullOrEmpty(Image))
            {
                wr.WriteStartElement("Image");
                wr.WriteCData(Image);
                wr.WriteEndElement();
            }

            //MediaTitle
            if (!string.IsNullOrEmpty(MediaTitle))
            {
                wr.WriteStartElement("MediaTitle");
                wr.WriteCData(MediaTitle);
                wr.WriteEndElement();
            }
            //Template
            if (!string.IsNullOrEmpty(Template))
            {
                wr.WriteElementString("Template", Template);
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

            //ProductRatioLegend
            if (ProductRatioLegend != null)
            {
                wr.WriteElementString("ProductRatioLegend", ProductRatioLegend);
            }

            //Filter
            if (Filter.FilterValues.Count > 0)
            {
                wr.WriteStartElement("Filter");
                wr.WriteElementString("Type", Filter.FilterType);
                wr.WriteStartElement("Values");
                foreach (string v in Filter.FilterValues)
                {
                    wr.WriteElementString("Value", v);
                }
                wr.WriteEndElement();
                wr.WriteEndElement();
            }

            //Document
            if (Documents != null && Documents.IdList.Count > 0)
            {
                Documents.Write(wr, "Documents");
            }

            //Categories
            if (Categories != null )
            {
                Categories.Write(wr,"Categories");
            }
            else
            {
                wr.WriteElementString("Categories", "");
            }

            wr.WriteEndElement();
        }
    
    }
}
