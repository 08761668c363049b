/*
 * Turns a small subset of HTML into MigraDoc paragraphs and tables appended to a caller-supplied
 * Section. Read stores the section and feeds the UTF-8 bytes to the SmartXmlReader base, which
 * reports element starts and ends, text and attributes back to the overrides here. Outside tables,
 * text collects in _text and WriteText flushes it as formatted runs, styled by the top of a style
 * stack that WriteText(string) pushes and WriteText() pops. Inside a table everything is queued as
 * strings in _build and replayed into rows and cells by CreateTable when the table closes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace Tordalio
{
    internal class HtmlToPdf : SmartXmlReader <HtmlTags>
    {
        protected   MigraDocCore.DocumentObjectModel.Section        _section        = null;
        protected   MigraDocCore.DocumentObjectModel.Paragraph      _paragraph      = null;
        private     bool                                        _inHeader       = false;
        private     bool                                        _inBody         = false;
        private     MigraDocCore.DocumentObjectModel.Tables.Table   _table          = null;
        private     MigraDocCore.DocumentObjectModel.Tables.Row     _row            = null;
        /// <summary>
        /// Counts td ends while a row is parsed so the tr end can size the column set; CreateTable
        /// later reuses it as the index of the cell being filled.
        /// </summary>
        private     int                                         _cell           = 0;
        /// <summary>
        /// Extra millimetres added to the 3 mm base size of table text, taken from a size attribute
        /// and reset at each new cell.
        /// </summary>
        private     int                                         _size           = 0;
        private     MigraDocCore.DocumentObjectModel.ParagraphAlignment
                                                                _align          = ParagraphAlignment.Left;
        private     bool                                        _bold           = false;
        private     StringBuilder                               _text           = new StringBuilder();
        /// <summary>
        /// Style stack whose last entry decides how flushed text is formatted; Body seeds it with
        /// HtmlNormal, and WriteText() never removes that first entry.
        /// </summary>
        private     List<string>                                _style          = new List<string>();
        private     MigraDocCore.DocumentObjectModel.Color          _color          = Colors.Black;
        private     MigraDocCore.DocumentObjectModel.Color          _bgcolor        = Colors.White;
        /// <summary>
        /// Replay queue for the open table: the markers +row, +col, strong:true and strong:false,
        /// attributes as name, tab, value, and text as a tab followed by the text.
        /// </summary>
        private     List<string>                                _build          = new List<string>();


        public HtmlToPdf()
            : base ()
        {
            // Head and body are matched by full path, so only head and body directly under html
            // switch the flags; each handler gets a flag telling whether the element is opening or
            // closing.
            base.NodeEvents.Add(this.MakePath(HtmlTags.html, HtmlTags.head), Header);
            base.NodeEvents.Add(this.MakePath(HtmlTags.html, HtmlTags.body), Body);
        }

        private void Header(bool begin)
        {
            _inHeader = begin;
        }
        private void Body(bool begin)
        {
            _inBody = begin;
            // Entering body discards text collected before it and resets the style stack to its
            // base entry; leaving body flushes whatever text is still pending.
            if (begin) {
                _text   .Clear();
                _style  .Clear();
                _style     .Add("HtmlNormal");
            } else {
                WriteText();
            }
        }

        protected override void BeginXmlElement(List<int> path)
        {
            base.BeginXmlElement(path);

            if (_inBody)
            {
                switch ((HtmlTags)path.Last()) {
                    case HtmlTags.p:                        WriteText();
                                                            _paragraph = null;                          break;
                    case HtmlTags.div:                      WriteText();
                                                            _paragraph = null;                          break;
                    // Inside a table the pending text is queued first so the bold marker falls
                    // between the runs it separates; outside a table only _bold changes, which
                    // WriteText() reads just for the HtmlTable style.
                    case HtmlTags.strong: if (_table != null) {   WriteText();
                                                            _build.Add("strong:true"); }
                                                            _bold = true;                               break;
                    case HtmlTags.b:                        WriteText("HtmlBold");                      break;
                    // Line breaks come only from br, because NodeText strips newlines from the
                    // source text.
                    case HtmlTags.br:                       _text.AppendLine();                         break;
                    // Order matters: the queue is cleared and pending text flushed while _table is
                    // still null, so that text goes into a normal paragraph; then the table is
                    // added and the section's LastParagraph gets 2 mm of space after it.
                    case HtmlTags.table:                    _build.Clear();
                                                            WriteText("HtmlTable");
                                                            _table = _section.AddTable();
                                                            _section.LastParagraph.Format.SpaceAfter = "2mm";
                                                            break;
                    case HtmlTags.tr:                       _build.Add("+row");
                                                            _cell = 0;                                  break;

                    case HtmlTags.ul:                       WriteText();
                                                            _paragraph = null;                          break;
                    // Prefixes the item text with an asterisk bullet and opens an indented
                    // paragraph, so the next WriteText appends the item to it instead of creating
                    // a new one.
                    case HtmlTags.li:                       _text.Insert(0, "* ");
                                                            _paragraph = _section.AddParagraph();
                                                            _paragraph.Format.LeftIndent    = "5mm";
                                                            _paragraph.Format.SpaceBefore   = "2mm";    break;

                    case HtmlTags.h1:                       WriteText("HtmlH1");
                                                            _paragraph = null;                          break;
                    case HtmlTags.h2:                       WriteText("HtmlH2");
                                                            _paragraph = null;                          break;
                }
            }
        }
        protected override void EndXmlElement(List<int> path)
        {
            base.EndXmlElement(path);

            if (_inBody)
            {
                switch ((HtmlTags)path.Last()) {
                    case HtmlTags.p:                        WriteText();
                                                            _paragraph = null;                          break;
                    case HtmlTags.strong: if (_table != null) {   WriteText();
                                                            _build.Add("strong:false"); }
                                                            _bold = false;                              break;
                    case HtmlTags.b:                        WriteText();                                break;
                    case HtmlTags.br:                                                                   break;
                    case HtmlTags.table:                    CreateTable();
                                                            _table = null;
                                                            _paragraph = null;                          break;
                    // Adds columns until the table has as many as this row had cells; a first row
                    // with three td leaves _cell at 3 and the table at three columns, which
                    // CreateTable relies on when it addresses Cells[_cell].
                    case HtmlTags.tr:   while (_cell > _table.Columns.Count)
                                            _table.AddColumn();                     break;
                    // Pending cell text is queued before the +col marker so it belongs to the cell
                    // that is closing.
                    case HtmlTags.td:                       WriteText();
                                                            _build.Add("+col");
                                                            _cell++;                                    break;

                    case HtmlTags.ul:                       WriteText();
                                                            _paragraph = null;                          break;
                    case HtmlTags.li:                       WriteText();
                                                            _paragraph = null;                          break;

                    case HtmlTags.h1:                       WriteText();                                break;
                    case HtmlTags.h2:                       WriteText();                                break;
                    case HtmlTags.a:                                                                    break;
                    case HtmlTags.font:                                                                 break;
                }
            }
        }

        /// <summary>
        /// Replays _build in order: +row opens a row and restarts at cell 0, +col moves to the next
        /// cell and resets paragraph, alignment, colour, bold and size, and every other entry goes
        /// to TableAttribute. Example: +row, align-tab-right, tab-A, +col puts right-aligned A in
        /// cell 0 and sends the following entries to cell 1.
        /// </summary>
        private void CreateTable()
        {
            foreach (string b in _build) switch (b) {
                case "+row":    _row    = _table.AddRow();
                                _cell   = 0;                break;
                case "+col":    _cell++;
                                _paragraph = null;
                                _align = ParagraphAlignment.Left;
                                _color = Colors.Black;
                                _bold  = false;
                                _size  = 0;                 break;
                case "strong:true":  _bold = true;          break;
                case "strong:false": _bold = false;         break;
                default:        TableAttribute(b);          break;
            }
        }
        private void TableAttribute(string attr)
        {
            // Splitting at the first tab only yields name and value; queued text starts with a
            // tab, so its name part is empty and it reaches the empty-string case with the text
            // intact even if it contains tabs.
            string[]    attrv   = attr.Split("\t".ToCharArray(), 2);
            int         value   = 0;

            switch (attrv[0])
            {
                case "bgcolor": _row.Cells[_cell].Shading.Color = GetColor(attrv[1]);   break;
                // colspan 3 sets MergeRight to 2, merging this cell with the two to its right; a
                // non-numeric or non-positive value is ignored.
                case "colspan":
                    if ((int.TryParse(attrv[1], out value)) && (value > 0))
                        _row.Cells[_cell].MergeRight = value - 1;
                    break;
                case "align":
                    switch (attrv[1])
                        {
                            case "left":    _align = ParagraphAlignment.Left;       break;
                            case "center":  _align = ParagraphAlignment.Center;     break;
                            case "right":   _align = ParagraphAlignment.Right;      break;
                        }
                    break;
                case "color":   _color = GetColor(attrv[1]);                            break;
                // A non-numeric size leaves _size at 0, since TryParse writes 0 on failure.
                case "size":    int.TryParse(attrv[1], out _size);                      break;
                case "width":
                    break;
                // Text entries: the first run in a cell creates the cell's paragraph and fixes its
                // alignment, so an align attribute only counts if it comes before the cell's first
                // text; later runs share that paragraph, each with its own colour, bold and size.
                case "":        
                    if (_paragraph == null)
                    {
                        _paragraph       = _row.Cells[_cell].AddParagraph();
                        _paragraph.Format.Alignment = _align;
                    }
                    MigraDocCore.DocumentObjectModel.FormattedText formattedText = _paragraph.AddFormattedText(attrv[1]);
                    formattedText.Font.Color   = _color;
                    formattedText.Font.Bold    = _bold;
                    // A size of 2 gives 3 + 2 = 5 mm; without a size attribute the text is 3 mm.
                    formattedText.Size         = Unit.FromMillimeter(3 + _size);
                    break;
            }
        }

        protected override void NodeText(List<int> path, string text)
        {
            // Text is only collected here and written later by WriteText; newlines are removed
            // rather than replaced, so a line broken between a and b yields ab.
            _text.Append(text.Replace("\n", ""));
        }

        protected override void NodeAttribute(List<int> path, string name, string value)
        {
            // Attributes are kept only while a table is open and are dropped elsewhere; they are
            // queued as name, tab, value for TableAttribute.
            if (_table != null)
            {
                _build.Add(name + "\t" + value);
            }
        }

        /// <summary>
        /// Parses the value as hexadecimal with or without a leading #, then takes the low 24 bits
        /// as red, green and blue: #FF8000 gives 255, 128, 0. Text that does not parse leaves r at
        /// 0 and yields black.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Color GetColor(string value)
        {
            int r = 0;
            if (value.StartsWith("#"))
                int.TryParse(value.Substring(1), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out r);
            else
                int.TryParse(value,              System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out r);
            return new MigraDocCore.DocumentObjectModel.Color((byte)((r >> 16) & 0xff), (byte)((r >> 8) & 0xff), (byte)(r & 0xff));
        }

        public void Read(MigraDocCore.DocumentObjectModel.Section section, string html)
        {
            // The stream is read-only over the UTF-8 bytes, and _section has to be set before
            // reading because the element handlers add paragraphs and tables to it.
            MemoryStream        stream      = new MemoryStream(Encoding.UTF8.GetBytes(html), false);

            _section = section;
            Read(stream);
        }

        protected override Dictionary<string, HtmlTags> GetKnownIdentifier()
        {
            // Extends the base identifier table with every HtmlTags name, mapping each tag name to
            // its enum value; Dictionary.Add throws if the base table already holds one of those
            // names.
            Dictionary<string, HtmlTags> result = base.GetKnownIdentifier();

            foreach (object o in System.Enum.GetValues(typeof(HtmlTags)))
            {
                result.Add(o.ToString(), (HtmlTags)o);
            }

            return result;
        }

        private void WriteText()
        {
            // Empty text writes nothing, but the style stack below is still popped.
            if (_text.Length > 0)
            {
                // While a table is open the text is queued with a leading tab so TableAttribute
                // can tell it from an attribute.
                if (_table != null)
                {
                    _build.Add("\t" + _text.ToString());
                    _text.Clear();
                    return;
                }
                else
                {
                    // A new paragraph with 2 mm space above is opened only when none is current,
                    // so consecutive flushes inside one p or li become runs of the same paragraph.
                    if (_paragraph == null)
                    {
                        _paragraph       = _section.AddParagraph();
                        _paragraph.Format.SpaceBefore = "2mm";
                    }
                    MigraDocCore.DocumentObjectModel.FormattedText formattedText = _paragraph.AddFormattedText(_text.ToString());
                    // Formats by the style on top of the stack; a name not listed leaves the run
                    // at MigraDoc defaults.
                    switch (_style.Last())
                    {
                        case "HtmlH1":
                            formattedText.Color   = new MigraDocCore.DocumentObjectModel.Color(65, 166, 42);
                            formattedText.Bold    = true;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "5mm";
                            break;
                        case "HtmlH2":
                            formattedText.Color   = new MigraDocCore.DocumentObjectModel.Color(66, 66, 66);
                            formattedText.Bold    = true;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "4mm";
                            break;
                        case "HtmlBold":
                            formattedText.Color   = Colors.Black;
                            formattedText.Bold    = true;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "3mm";
                            break;
                        case "HtmlNormal":
                            formattedText.Color   = Colors.Black;
                            formattedText.Bold    = false;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "3mm";
                            break;
                        case "HtmlTable":
                            formattedText.Color   = _color;
                            formattedText.Bold    = _bold;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "3mm";
                            break;
                    }
                    _text.Clear();
                }
            }
            // Each call removes the top style but never the base entry, so Last() always finds an
            // entry.
            if (_style.Count > 1)
                _style.RemoveAt(_style.Count - 1);
        }

        /// <summary>
        /// Flushes pending text in the style active so far, then pushes newStyle for the text that
        /// follows; the b, h1, h2 and table openings use it. Its HtmlTable case formats in plain
        /// black, whereas WriteText() uses the current colour and bold.
        /// </summary>
        private void WriteText(string newStyle)
        {
            if (_text.Length > 0)
            {
                if (_table != null)
                {
                    _build.Add("\t" + _text.ToString());
                    _text.Clear();
                    return;
                }
                else
                {
                    if (_paragraph == null)
                    {
                        _paragraph       = _section.AddParagraph();
                        _paragraph.Format.SpaceBefore = "2mm";
                    }
                    MigraDocCore.DocumentObjectModel.FormattedText formattedText = _paragraph.AddFormattedText(_text.ToString());
                    switch (_style.Last())
                    {
                        case "HtmlH1":
                            formattedText.Color   = new MigraDocCore.DocumentObjectModel.Color(65, 166, 42);
                            formattedText.Bold    = true;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "5mm";
                            break;
                        case "HtmlH2":
                            formattedText.Color   = new MigraDocCore.DocumentObjectModel.Color(66, 66, 66);
                            formattedText.Bold    = true;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "4mm";
                            break;
                        case "HtmlBold":
                            formattedText.Color   = Colors.Black;
                            formattedText.Bold    = true;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "3mm";
                            break;
                        case "HtmlNormal":
                            formattedText.Color   = Colors.Black;
                            formattedText.Bold    = false;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "3mm";
                            break;
                        case "HtmlTable":
                            formattedText.Color   = Colors.Black;
                            formattedText.Bold    = false;
                            formattedText.Underline = Underline.None;
                            formattedText.Size    = "3mm";
                            break;
                    }
                    _text.Clear();
                }
            }
            _style.Add(newStyle);
        }
    }
}
