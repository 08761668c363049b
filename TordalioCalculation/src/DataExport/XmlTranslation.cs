/*
 * Writes one translation entity as a Translation element. The element holds the token, language,
 * value and time stamp. The value is written as CDATA so that markup characters in it are kept as
 * they are.
 */
using System.Xml;


namespace Tordalio.DataExport
{
    public class XmlTranslation : XmlEntity
    {
        public override enEntityType DataType
        {
            get { return enEntityType.Translation; }
        }

        public string Token
        {
            get;
            set;
        }
        public string Language
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }

        public XmlTranslation()
        {
        }

        /// <summary>
        /// The integer time stamp is stored as its decimal string, for example 42 becomes "42".
        /// </summary>
        public XmlTranslation(string tok,string lng,string val,int timest)
        {
            Token = tok;
            Language = lng;
            Value = val;
            TimeStamp = timest.ToString();
        }

        /// <summary>
        /// Checks only that Token, Language and Value are not null; empty strings pass, and the
        /// base fields are not checked.
        /// </summary>
        public override bool ValidateData()
        {
            return Token != null && Language != null && Value != null;
        }

        /// <summary>
        /// Does not call base.Write; it writes the inherited TimeStamp itself, as the last child.
        /// </summary>
        public override void Write(System.Xml.XmlWriter wr)
        {
            wr.WriteStartElement("Translation");
            wr.WriteElementString("Token", Token);
            wr.WriteElementString("Language", Language);
            wr.WriteStartElement("Value");
            wr.WriteCData(Value);
            wr.WriteEndElement();
            wr.WriteElementString("TimeStamp", TimeStamp);
            wr.WriteEndElement();
        }
    }
}
