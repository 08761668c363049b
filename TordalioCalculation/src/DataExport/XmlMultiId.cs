/*
 * Holds a list of ids with one Call text and writes them as XML. Ids are written as Id elements
 * inside an Ids element. The Call text follows, either as CDATA or as an empty element. The whole
 * block is wrapped in an element only when a tag name is given.
 */
using System;
using System.Collections.Generic;

using System.Xml;


namespace Tordalio.DataExport
{
    public class XmlMultiId
    {
        List<string> idList = new List<string>();

        public List<string> IdList
        {
            get { return idList; }
        }
        public string Call
        {
            get;
            set;
        }

        public XmlMultiId()
        {
            idList = new List<string>();
            this.Call = "";
        }

        /// <summary>
        /// Keeps the given list object itself rather than a copy, so later changes made through
        /// either reference are seen by both.
        /// </summary>
        public XmlMultiId(List<string> ids, string call)
        {
            idList = ids;
            this.Call = call;
        }

        /// <summary>
        /// Requires a Call that is not blank and no blank id. An empty id list passes.
        /// </summary>
        public bool ValidateData()
        {
            bool success = !string.IsNullOrWhiteSpace(this.Call);
            foreach (string str in IdList)
            {
                if (string.IsNullOrWhiteSpace(str))
                {
                    success = false;
                    break;
                }
            }
            return success;
        }

        public void Write(System.Xml.XmlWriter wr, string tag = "")
        {
            if (tag != "")
            {
                wr.WriteStartElement(tag);
            }
            //Ids
            wr.WriteStartElement("Ids");
            foreach (string str in IdList)
            {
                //Id
                if (tag == "Series")
                {
                    string[] strParts = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    string srtSort = strParts[0];
                    string strVal = strParts[1];
                    wr.WriteStartElement("Id");
                    wr.WriteAttributeString("sort", srtSort);
                    wr.WriteString(strVal);
                    wr.WriteEndElement();
                }
                else
                {
                    wr.WriteElementString("Id", str);
                }
            }
            wr.WriteEndElement();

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
