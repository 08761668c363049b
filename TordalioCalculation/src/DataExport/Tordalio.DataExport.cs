/*
 * Turns catalogue entities into XML elements through an XmlWriter and checks whether each entity
 * carries the data it needs. XmlEntity holds the shared Id, TimeStamp, Label and optional Deleted
 * flag and writes them as bare child elements. Each subclass reports its own enEntityType, chains
 * its extra ValidateData conditions after the base check with &&, and wraps the output in its own
 * element. Related entities are referenced through XmlSingleId and XmlMultiId holders, which are
 * written under an element name chosen by the caller. XmlFilter carries a filter type with either
 * one value or a list of values.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Tordalio.DataExport
{
    #region Entity

    /// <summary>
    /// Base for every exported entity; DataType returns undefined here and each subclass overrides
    /// it with its own kind.
    /// </summary>
    public class XmlEntity
    {
        public virtual enEntityType DataType { get { return enEntityType.undefined; } }
        public String Id { get; set; }
        public String TimeStamp { get; set; }
        public String Label { get; set; }
        /// <summary>
        /// Three-state flag: null leaves the deletion state out of the output entirely, while true
        /// and false are written as 1 and 0.
        /// </summary>
        public bool? Deleted { get; set; }

        /// <summary>
        /// Requires Id and Label to hold non-whitespace text; TimeStamp and Deleted are optional.
        /// Subclasses call this first, so a failure here short-circuits their own checks.
        /// </summary>
        public virtual bool ValidateData()
        {
            return !String.IsNullOrWhiteSpace(Id)
              && !String.IsNullOrWhiteSpace(Label);
        }

        /// <summary>
        /// Writes only child elements and no enclosing element, so a subclass opens its element
        /// before calling this and closes it afterwards. The order Id, TimeStamp, Label, Deleted is
        /// fixed.
        /// </summary>
        public virtual void Write(XmlWriter wr)
        {
            wr.WriteElementString("Id", Id);
            wr.WriteElementString("TimeStamp", TimeStamp);
            wr.WriteElementString("Label", Label);
            if (Deleted.HasValue)
            {
                wr.WriteElementString("Deleted", Deleted.Value ? "1" : "0");  // only change something when it has a value
            }
        }
    }

    #endregion

    #region Category 

    public class XmlCategory : XmlEntity
    {
        #region public properties
        public override enEntityType DataType { get { return enEntityType.Category; } }

        public String Description { get; set; }
        public String Image { get; set; }
        public String MediaTitle { get; set; }

        public List<String> Whitelist
        {
            get { return whitelist; }
            set { whitelist = value; }
        }

        public List<String> Blacklist
        {
            get { return blacklist; }
            set { blacklist = value; }
        }

        public List<String> Pictos
        {
            get { return pictos; }
            set { pictos = value; }
        }

        /// <summary>
        /// Emitted as the sort attribute of the Category element, not as a child element.
        /// </summary>
        public String Sort { get; set; }
        public XmlSingleId ParentCategory { get; set; }
        public XmlMultiId Categories { get; set; }
        public XmlMultiId Products { get; set; }
        public XmlMultiId Series { get; set; } 
        #endregion

        /// <summary>
        /// The list properties start as empty lists rather than null; Write still tests for null
        /// because a caller can assign null through the setters.
        /// </summary>
        private List<String> whitelist = new List<String>();
        private List<String> blacklist = new List<String>();
        private List<String> pictos = new List<string>();

        /// <summary>
        /// Stricter than the base: Description and Image must be non-blank, and all four related-id
        /// holders must be set and pass their own ValidateData. MediaTitle, Sort and the three
        /// string lists are not checked.
        /// </summary>
        public override bool ValidateData()
        {
            return base.ValidateData()
              && !String.IsNullOrWhiteSpace(Description)
              && !String.IsNullOrWhiteSpace(Image)
              && ParentCategory != null
              && ParentCategory.ValidateData()
              && Categories != null
              && Categories.ValidateData()
              && Products != null
              && Products.ValidateData()
              && Series != null
              && Series.ValidateData();
        }

        public override void Write(XmlWriter wr)
        {
            // The sort attribute has to follow WriteStartElement directly, before base.Write adds
            // children, because XmlWriter rejects attributes once element content has begun.
            wr.WriteStartElement("Category");
            wr.WriteAttributeString("sort", Sort);
            base.Write(wr);
            wr.WriteElementString("Description", Description);
            // Image and MediaTitle go out as CDATA sections, so markup characters in them need no
            // escaping; a null or empty value produces no element at all.
            if (!String.IsNullOrEmpty(Image))
            {
                wr.WriteStartElement("Image");
                wr.WriteCData(Image);
                wr.WriteEndElement();
            }
            if (!String.IsNullOrEmpty(MediaTitle))
            {
                wr.WriteStartElement("MediaTitle");
                wr.WriteCData(MediaTitle);
                wr.WriteEndElement();
            }
            // The sort counter advances only for non-empty ids, so numbering stays consecutive:
            // Pictos {"p1", "", "p2"} yields Id sort=1 p1 and Id sort=2 p2. A list holding only
            // empty strings still writes an empty TechPictograms element.
            if (Pictos != null && Pictos.Count > 0)
            {
                int snr = 0;
                wr.WriteStartElement("TechPictograms");
                foreach (String pic in Pictos)
                {
                    if (!String.IsNullOrEmpty(pic))
                    {
                        snr++;
                        wr.WriteStartElement("Id");
                        wr.WriteAttributeString("sort", snr.ToString());
                        wr.WriteString(pic);
                        wr.WriteEndElement();
                    }
                }
                wr.WriteEndElement();
            }
            // At most one Filter element is written: a non-empty Blacklist sets this flag and
            // suppresses the Whitelist, so when both lists are filled only the blacklist appears.
            bool filter = false;
            if (Blacklist != null && Blacklist.Count > 0)
            {
                filter = true;
                wr.WriteStartElement("Filter");
                wr.WriteElementString("Type", "blacklist");
                wr.WriteStartElement("Values");
                foreach (String item in Blacklist)
                {
                    wr.WriteElementString("Value", item);
                }
                wr.WriteEndElement();
                wr.WriteEndElement();
            }
            if (Whitelist != null && Whitelist.Count > 0 && !filter)
            {
                wr.WriteStartElement("Filter");
                wr.WriteElementString("Type", "whitelist");
                wr.WriteStartElement("Values");
                foreach (String item in Whitelist)
                {
                    wr.WriteElementString("Value", item);
                }
                wr.WriteEndElement();
                wr.WriteEndElement();
            }
            // Each related-id holder is optional on output and, when present, writes itself under
            // the element name passed here.
            if (ParentCategory != null)
            {
                ParentCategory.Write(wr, "ParentCategory");
            }
            if (Categories != null)
            {
                Categories.Write(wr, "Categories");
            }
            if (Products != null)
            {
                Products.Write(wr, "Products");
            }
            if (Series != null)
            {
                Series.Write(wr, "Series");
            }
            wr.WriteEndElement();
        }
    }

    #endregion

    #region Document

    /// <summary>
    /// Does not call base.Write; it writes its own layout, nesting Id and the lowercased CAD format
    /// inside a DocId element.
    /// </summary>
    public class XmlDocument : XmlEntity
    {
        #region public properties
        public override enEntityType DataType { get { return enEntityType.Document; } }

        public String FileLink { get; set; }

        public List<String> Languages
        {
            get { return languages; }
            set { languages = value; }
        }

        public List<String> Websites
        {
            get { return websites; }
            set { websites = value; }
        }

        public XmlFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public String PrintId { get; set; }

        public String SAPOrderNr { get; set; }

        public XmlSingleId ParentDocumentGroup { get; set; }

        public XmlMultiId ParentSerie { get; set; }

        /// <summary>
        /// Write puts DateTs, not Date, into the Date element.
        /// </summary>
        public String Date { get; set; }
        public String DateTs { get; set; }

        public int Print { get; set; }

        public String CADFormat { get; set; }

        public String CADDimens { get; set; }

        public String Variant { get; set; }

        public String InclTypes { get; set; }
        #endregion

        private List<String> languages = new List<String>();
        private List<String> websites = new List<String>();
        /// <summary>
        /// Filter starts as an empty XmlFilter whose FilterValues list is also empty, so Write can
        /// read Filter.FilterValues.Count directly unless null is assigned.
        /// </summary>
        private XmlFilter filter = new XmlFilter();

        /// <summary>
        /// Adds FileLink and a valid ParentDocumentGroup to the base rules. Write dereferences
        /// ParentDocumentGroup, and FileLink outside the html case, directly, so a passing check
        /// here is what makes Write callable.
        /// </summary>
        public override bool ValidateData()
        {
            return base.ValidateData()
              && !String.IsNullOrWhiteSpace(FileLink)
              && ParentDocumentGroup != null
              && ParentDocumentGroup.ValidateData();
        }

        public override void Write(XmlWriter wr)
        {
            // Uppercases the stored Id itself, not just the output, so the entity keeps the
            // uppercase Id after writing.
            Id = Id.ToUpper();

            wr.WriteStartElement("Document");
            wr.WriteStartElement("DocId");
            wr.WriteElementString("Id", Id);
            // Format is the lowercased CADFormat, or an empty element when CADFormat is null.
            wr.WriteElementString("Format", (CADFormat ?? "").ToLower());
            wr.WriteEndElement();

            wr.WriteElementString("TimeStamp", TimeStamp);
            wr.WriteElementString("Label", Label);
            if (Deleted != null) wr.WriteElementString("Deleted", Deleted == true ? "1" : "0");
            wr.WriteStartElement("File");
            // For html documents the file reference is a fixed shared-media folder named after the
            // first two dash-separated parts of the already uppercased Id, lowercased again. For
            // example, Id "ab-cd-12" becomes "AB-CD-12", splits into AB, CD and 12, and gives
            // folder "ab-cd". An Id without a dash leaves the folder name empty. The format test
            // is case-insensitive through ToLower.
            if (CADFormat != null && CADFormat.ToLower() == "html")
            {
                String FolderName = "";
                String[] split = Id.Split('-');
                if (split.Length >= 2)
                {
                    FolderName = split[0] + "-" + split[1];
                    FolderName = FolderName.ToLower();
                }
                wr.WriteCData("https://www.vendor.example/shared_media/html/" + FolderName + "/");
            }
            else
            {
                // Every other format, including a null CADFormat, points to a fixed download
                // endpoint with the lowercased FileLink as its file parameter.
                wr.WriteCData("http://vendor.example/api?file=" + FileLink.ToLower());
            }
            wr.WriteEndElement();
            wr.WriteStartElement("Languages");
            foreach (String lang in Languages)
            {
                wr.WriteElementString("Language", lang);
            }
            wr.WriteEndElement();
            wr.WriteElementString("Date", DateTs);
            wr.WriteElementString("Print", Print.ToString());
            // Only FilterType and the FilterValues list are written here; an empty list suppresses
            // the whole Filter element.
            if (Filter.FilterValues.Count > 0)
            {
                wr.WriteStartElement("Filter");
                wr.WriteElementString("Type", Filter.FilterType);
                wr.WriteStartElement("Values");
                foreach (String value in Filter.FilterValues)
                {
                    wr.WriteElementString("Value", value);
                }
                wr.WriteEndElement();
                wr.WriteEndElement();
            }
            // PrintId is always written, uppercased, and as an empty element when null. The next
            // four elements appear only when non-empty, and Dimension carries the uppercased
            // CADDimens.
            wr.WriteElementString("PrintId", (PrintId ?? "").ToUpper());
            if (!String.IsNullOrEmpty(SAPOrderNr)) wr.WriteElementString("SAPOrderNr", SAPOrderNr);
            if (!String.IsNullOrEmpty(CADDimens)) wr.WriteElementString("Dimension", CADDimens.ToUpper());
            if (!String.IsNullOrEmpty(Variant)) wr.WriteElementString("Variant", Variant);
            if (!String.IsNullOrEmpty(InclTypes)) wr.WriteElementString("IncludedTypes", InclTypes);
            ParentDocumentGroup.Write(wr, "ParentDocumentGroup");
            wr.WriteEndElement();
        }
    }

    #endregion

    #region Document Group 

    /// <summary>
    /// ValidateData requires a valid Documents holder, while Write emits only the inherited Id,
    /// TimeStamp, Label and Deleted inside a DocumentGroup element.
    /// </summary>
    public class XmlDocumentGroup : XmlEntity
    {
        public override enEntityType DataType { get { return enEntityType.DocumentGroup; } }
        public XmlMultiId Documents { get; set; }

        public override bool ValidateData()
        {
            return base.ValidateData()
              && Documents != null
              && Documents.ValidateData();
        }

        public override void Write(XmlWriter wr)
        {
            wr.WriteStartElement("DocumentGroup");
            base.Write(wr);
            wr.WriteEndElement();
        }
    }

    #endregion

    #region Attribute 

    /// <summary>
    /// Both value strings must be non-blank to validate. Write emits them after the shared fields,
    /// followed by ParentAttributeGroup only when it is set.
    /// </summary>
    public class XmlAttribute : XmlEntity
    {
        public override enEntityType DataType { get { return enEntityType.Attribute; } }
        public String ValueSi { get; set; }
        public String ValueIp { get; set; }
        public XmlSingleId ParentProduct { get; set; }
        public XmlSingleId ParentAttributeGroup { get; set; }

        public override bool ValidateData()
        {
            return base.ValidateData()
              && !String.IsNullOrWhiteSpace(ValueSi)
              && !String.IsNullOrWhiteSpace(ValueIp);
        }
        public override void Write(XmlWriter wr)
        {
            wr.WriteStartElement("Attribute");
            base.Write(wr);
            wr.WriteElementString("ValueSi", ValueSi);
            wr.WriteElementString("ValueIp", ValueIp);
            if (ParentAttributeGroup != null)
            {
                ParentAttributeGroup.Write(wr, "ParentAttributeGroup");
            }
            wr.WriteEndElement();
        }
    }

    #endregion


    #region Attribute Group 

    /// <summary>
    /// ValidateData requires a valid Attributes holder, while Write emits only the inherited fields
    /// inside an AttributeGroup element.
    /// </summary>
    public class XmlAttributeGroup : XmlEntity
    {
        public override enEntityType DataType { get { return enEntityType.AttributeGroup; } }
        public XmlMultiId Attributes { get; set; }

        public override bool ValidateData()
        {
            return base.ValidateData()
                && Attributes != null
                && Attributes.ValidateData();
        }

        public override void Write(XmlWriter wr)
        {
            wr.WriteStartElement("AttributeGroup");
            base.Write(wr);
            wr.WriteEndElement();
        }
    }

    #endregion

    #region Filter & FilterValue
    /// <summary>
    /// Holds a filter type together with either one value, which ValidateData and Write use, or a
    /// list of values, which XmlDocument.Write uses. All three members start as an empty string or
    /// an empty list.
    /// </summary>
    public class XmlFilter
    {
        private String filterType = "";
        private String filterValue = "";
        private List<string> filterValues = new List<string>();

        public String FilterType
        {
            get { return filterType; }
            set { filterType = value; }
        }

        public String FilterValue
        {
            get { return filterValue; }
            set { filterValue = value; }
        }

        public List<string> FilterValues
        {
            get { return filterValues; }
            set { filterValues = value; }
        }

        public XmlFilter() { }

        /// <summary>
        /// Checks only the type and the single FilterValue, so a filter filled only through
        /// FilterValues fails validation.
        /// </summary>
        public bool ValidateData()
        {
            return !String.IsNullOrWhiteSpace(FilterType)
           && !String.IsNullOrWhiteSpace(FilterValue);

        }

        public XmlFilter(String type, String value = "")
        {
            FilterType = type;
            FilterValue = value;
        }

        /// <summary>
        /// Stores the caller's list instance itself, so later changes to that list show up in
        /// FilterValues.
        /// </summary>
        public XmlFilter(String type, List<string> values)
        {
            FilterType = type;
            FilterValues = values;
        }

        /// <summary>
        /// Writes Type and Value as bare children; the caller must already have opened the
        /// enclosing element.
        /// </summary>
        public void Write(XmlWriter wr)
        {
            wr.WriteElementString("Type", FilterType);
            wr.WriteElementString("Value", FilterValue);
        }
    }
    #endregion
}
