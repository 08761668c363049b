/*
 * Writes one special entity as a Special element. The element holds the common entity fields, then
 * an optional parent special, then the required parent series. ValidateData checks only the base
 * fields and the parent series.
 */
using System.Xml;


namespace Tordalio.DataExport
{
    public class XmlSpecial : XmlEntity
    {
        public override enEntityType DataType
        {
            get { return enEntityType.Special; }
        }

        public XmlSingleId ParentSerie
        {
            get;
            set;
        }

        public XmlSingleId ParentSpecial
        {
            get;
            set;
        }

        public override bool ValidateData()
        {
            return base.ValidateData() && ParentSerie != null && ParentSerie.ValidateData();
        }

        public override void Write(XmlWriter wr)
        {
            wr.WriteStartElement("Special");

            base.Write(wr);

            //ParentSeries
            if (ParentSpecial != null) ParentSpecial.Write(wr, "ParentSpecial");
            // Not checked for null, so Write fails without a ParentSerie, the same field that
            // ValidateData requires.
            ParentSerie.Write(wr, "ParentSerie");

            wr.WriteEndElement();
        }
    }
}
