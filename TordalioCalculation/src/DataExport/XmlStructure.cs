/*
 * Writes a category tree as nested Category elements. Each node carries a sort attribute, a Call
 * text, its inherited Id, TimeStamp and Label, and a Categories element holding its children. Both
 * ValidateData and Write recurse through Categories, so the tree must contain no cycle; a node
 * that contains itself, directly or through its children, makes either call recurse without end.
 */
using System.Collections.Generic;

using System.Xml;


namespace Tordalio.DataExport
{
    public class XmlStructure : XmlEntity
    {
        public override enEntityType DataType
        {
            get { return enEntityType.Structure; }
        }

        public string Call
        {
            get;
            set;
        }

        public string Sort
        {
            get;
            set;
        }

        List<XmlStructure> categories = new List<XmlStructure>();
        public List<XmlStructure> Categories
        {
            get { return categories; }
        }

        public override bool ValidateData()
        {
            // Fails the node when the base check fails or Call is blank. Children are checked only
            // until the first one that fails.
            bool success = base.ValidateData() && !string.IsNullOrWhiteSpace(Call);
            foreach (XmlStructure xmlS in Categories)
            {
                if (!xmlS.ValidateData())
                {
                    success = false;
                    break;
                }
            }
            return success;
        }

        /// <summary>
        /// Writes the inherited Id, TimeStamp and Label itself instead of calling base.Write, and
        /// places them after the sort attribute and the Call element.
        /// </summary>
        public override void Write(System.Xml.XmlWriter wr)
        {
            
            wr.WriteStartElement("Category");
            //Sort
            wr.WriteAttributeString("sort", Sort);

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

            //Id
            wr.WriteElementString("Id", Id);

            //TimeStamp
            wr.WriteElementString("TimeStamp", TimeStamp);

            //Label
            wr.WriteElementString("Label", Label);

            // A leaf writes no Categories element at all, not even an empty one.
            if (Categories.Count > 0)
            {
              wr.WriteStartElement("Categories");   
              foreach(XmlStructure cat in Categories)
              {
                  cat.Write(wr);
              }
              wr.WriteEndElement();
            }
            wr.WriteEndElement();
        }
    }
}
