/*
 * Builds and checks an XML export of one kind of entity. The caller sets DataType and fills
 * Filters and Entities, then may call ValidatData and writes with one of the WriteXML overloads.
 * The file and string overloads both go through the stream overload. That overload writes a
 * document with a Data root element. The root holds a Header giving the lower-case type and the
 * record count, and an Entities element that each entity writes itself into. ValidateXML reads a
 * document back and checks it against its DTD.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;



namespace Tordalio.DataExport
{
    public class XmlData
    {
        enEntityType dataType;

        public enEntityType DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        
        List<XmlFilter> filters = new List<XmlFilter>();

        public List<XmlFilter> Filters
        {
            get { return filters; }
        }

        List<XmlEntity> entities = new List<XmlEntity>();

        public List<XmlEntity> Entities
        {
            get { return entities; }
        }

        public XmlData()
        {
        }

        /// <summary>
        /// Returns false in any of these cases: DataType is undefined; a filter fails its own
        /// check; an entity has an undefined type; entities of two different types are mixed; or an
        /// entity fails its own check. An empty Entities list passes as long as DataType is set.
        /// Filters are checked even when DataType is undefined, but entities are checked only if
        /// everything before them passed.
        /// </summary>
        public bool ValidatData()
        {
            bool success = true;
            if (DataType == enEntityType.undefined)
            {
                success = false;
            }
            foreach (XmlFilter xmlF in Filters)
            {

                if (!xmlF.ValidateData())
                {
                    success = false;
                    break;
                }
            }
            if (success)
            {
                // Takes the type of the first entity; any later entity with another type ends the
                // check with false.
                enEntityType type = enEntityType.undefined;
                foreach (XmlEntity xmlE in Entities)
                {
                    if (xmlE.DataType == enEntityType.undefined)
                    {
                        success = false;
                        break;
                    }
                    else if (xmlE.DataType != type)
                    {
                        if (type == enEntityType.undefined)
                        {
                            type = xmlE.DataType;
                        }
                        else
                        {
                            success = false;
                            break;
                        }
                    }

                    if (!xmlE.ValidateData())
                    {
                        success = false;
                        break;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// File.Create replaces an existing file and creates the file before anything is written,
        /// so a file can exist even when false is returned. Any exception from opening the file is
        /// turned into false.
        /// </summary>
        public bool WriteXML(string path, string dtdName = "tordalio.dtd")
        {
            bool success = false;
            try
            {
                using (System.IO.Stream fStream = System.IO.File.Create(path))
                {
                    success = WriteXML(fStream, dtdName);
                    fStream.Close();
                }
            }
            catch (System.Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes the document into memory and returns it as a string, or an empty string when
        /// writing fails.
        /// </summary>
        public string WriteXML(string dtdName = "tordalio.dtd")
        {
            string ret = "";
            System.IO.MemoryStream stream = new MemoryStream();
            if (WriteXML(stream, dtdName))
            {
                byte[] data = stream.ToArray();
                // XmlWriter.Create with default settings writes UTF-8 with a three-byte byte-order
                // mark, and these three bytes are skipped before decoding. Output of three bytes
                // or fewer gives an empty string.
                if (data.Length > 3)
                {
                    ret = System.Text.Encoding.UTF8.GetString(data, 3, data.Length - 3);
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the document to a stream that the caller opened. The writer is flushed but not
        /// closed, so the caller still owns the stream.
        /// </summary>
        public bool WriteXML(System.IO.Stream stream, string dtdName = "tordalio.dtd")
        {
            bool success = true;
            int count = 0;
            try
            {
                System.Xml.XmlWriter wr = System.Xml.XmlWriter.Create(stream);
                // A null, empty or whitespace dtdName leaves out the DOCTYPE, so ValidateXML
                // cannot check the output against a DTD.
                if (!string.IsNullOrWhiteSpace(dtdName))
                {
                    wr.WriteDocType("Data", null, dtdName, null);
                }
                
                wr.WriteStartElement("Data");
                //Header
                wr.WriteStartElement("Header");
                wr.WriteElementString("Type", DataType.ToString().ToLower());
                // Records is the number of entities written below, because every entity is written
                // or the whole call fails.
                wr.WriteElementString("Records", Entities.Count.ToString());
                wr.WriteEndElement();

                //Entities
                enEntityType type = enEntityType.undefined;
                wr.WriteStartElement("Entities");
                count = 0;
                // Repeats the single-type check from ValidatData but throws instead. The catch
                // below turns the exception into false, so elements already written before the
                // error can remain in the stream.
                foreach (XmlEntity xmlE in Entities)
                {
                    if (xmlE.DataType == enEntityType.undefined)
                    {
                        throw new System.Exception("Ungültigen Entitytyp gefunden");
                    }
                    else if (xmlE.DataType != type)
                    {
                        if (type == enEntityType.undefined)
                        {
                            type = xmlE.DataType;
                        }
                        else
                        {
                            throw new System.Exception("Verschiedene Entitytype gefunden");
                        }
                    }
                    xmlE.Write(wr);
                    count++;
                }
                wr.WriteEndElement();
                wr.WriteEndElement();
                wr.Flush();

            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Returns false if the file cannot be opened, or if reading fails with an exception such
        /// as malformed XML.
        /// </summary>
        public bool ValidateXML(string path)
        {
            bool succ = false;
            try
            {
                using (System.IO.Stream fStream = System.IO.File.OpenRead(path))
                {
                    succ = ValidateXML(fStream);
                    fStream.Close();
                }
            }
            catch(System.Exception)
            {
                succ = false;
            }
            return succ;
        }

        /// <summary>
        /// Reads the whole stream with DTD validation. The first validation error sets success to
        /// false.
        /// </summary>
        public bool ValidateXML(System.IO.Stream stream)
        {
            bool success = true;
            System.Xml.XmlReaderSettings xmlS = new System.Xml.XmlReaderSettings();
            xmlS.ValidationType = System.Xml.ValidationType.DTD;
            xmlS.DtdProcessing = System.Xml.DtdProcessing.Parse;
            // The handler only records that an error occurred; it does not stop the reader itself.
            xmlS.ValidationEventHandler += (sender, e) =>
            {
                success = false;
            };
            System.Xml.XmlReader xmlR = System.Xml.XmlReader.Create(stream, xmlS);
            // The loop has an empty body: the condition advances the reader and stops at the end
            // of the document or at the first validation error. A parse error is thrown from Read
            // and is not caught in this overload.
            do
            {
            }
            while (success && xmlR.Read());
            return success;
        }
    }
}
