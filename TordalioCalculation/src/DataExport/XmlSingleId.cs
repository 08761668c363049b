/*
 * Holds a single id with a Call text and writes them as an Id element followed by a Call element.
 * The Call is written as CDATA, or as an empty element when it is blank. Both are wrapped in an
 * element only when a tag name is given. Only the id has to be filled for ValidateData to pass.
 */
using System.Xml;


namespace Tordalio.DataExport
{
    public class XmlSingleId
    {
        public string Id
        {
            get;
            set;
        }

        public string Call
        {
            get;
            set;
        }

        public XmlSingleId()
        {
            Id = "";
            Call = "";
        }

        public XmlSingleId(string id, string call)
        {
            Id = id;
            Call = call;
        }

        public bool ValidateData()
        {
            return !string.IsNullOrWhiteSpace(Id);
        }

        /// <summary>
        /// With the default empty tag, the two elements are written straight into the caller's
        /// current element.
        /// </summary>
        public void Write(System.Xml.XmlWriter wr,string tag="")
        {
            if (tag != "")
            {
                wr.WriteStartElement(tag);
            }
            //Id
            wr.WriteElementString("Id", Id);

            //Call
            if (string.IsNullOrWhiteSpace(Call))
            {
                wr.WriteElementString("Call", "");
            }
            else
            {
                wr.WriteStartElement("Call");
                wr.WriteCData(Call);
                wr.WriteEndElement();
            }

            if (tag != "")
            {
                wr.WriteEndElement();
            }
        }
    }
}
