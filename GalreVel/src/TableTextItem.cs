using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalreVel
{
    /// <summary>
    /// Base cell item: Draw paints only a left and a top border line and returns the area to the
    /// right of and below them. Subclasses draw their content into that returned area.
    /// </summary>
    public class TableItem
    {
        RectangleF itemRect;
        Color leftBorderColor = Color.Black;
        Color topBorderColor = Color.Black;
        int columnSpan = 1;
        int rowSpan = 1;
        int leftBorderWidth;
        int topBorderWidth;

        /// <summary>
        /// Gets or sets the width of the left border line in points (if > 0).
        /// </summary>
        public int LeftBorderWidth
        {
            get { return leftBorderWidth; }
            // Negative widths are stored as 0, and a width of 0 turns the left border off in Draw.
            set { leftBorderWidth = (int)(value >= 0 ? value : 0); }
        }

        /// <summary>
        /// Gets or sets the width of the top border line in points (if > 0).
        /// </summary>
        public int TopBorderWidth
        {
            get { return topBorderWidth; }
            // Negative widths are stored as 0, and a width of 0 turns the top border off in Draw.
            set { topBorderWidth = (int)(value >= 0 ? value : 0); }
        }

        /// <summary>
        /// Gets or sets the color of the left border line (if LeftBorderWidth > 0).
        /// </summary>
        public Color LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the top border line (if TopBorderWidth > 0).
        /// </summary>
        public Color TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        public int ColumnSpan
        {
            get { return columnSpan; }
            set
            {
                // Values of 0 or below are ignored, so the span keeps its previous value, 1 by
                // default.
                if (value > 0)
                    columnSpan = value;
            }
        }

        public int RowSpan
        {
            get { return rowSpan; }
            set
            {
                // Values of 0 or below are ignored, so the span keeps its previous value, 1 by
                // default.
                if (value > 0)
                    rowSpan = value;
            }
        }
        
        public void SetBorders(int leftWidth, int topWidth, Color colorLeft, Color colorTop)
        {
            LeftBorderWidth = leftWidth;
            TopBorderWidth = topWidth;
            // Colors are taken as given; only the widths pass through the clamping setters.
            leftBorderColor = colorLeft;
            topBorderColor = colorTop;
        }

        /// <summary>
        /// Specifies the area needed to draw this item based on available width. Pass require width = 0f if not known (i.e. measuring the minimum width needed to draw this item). 
        /// If a width of requiredWidth is needed, return is in form of (requiredWidth, neededHeight). 
        /// If only a width of LeftBorderWidth is needed, return is in form of (LeftBorderWidth, neededHeight), 
        /// If width is 0, return is (LeftBorderWidth, neededHeight) as minimum.
        /// Override to handle your own logic.
        /// </summary>
        public virtual SizeF Measure(Graphics g, Font defaultFont, float width)
        {
            // A width narrower than the left border is returned as is instead of the border width,
            // e.g. border 4 and width 3 give (3, TopBorderWidth).
            if (width > 0f && width < leftBorderWidth)
                return new SizeF(width, (float)topBorderWidth);
            else
                return new SizeF((float)leftBorderWidth, (float)topBorderWidth);
        }

        /// <summary>
        /// Draws the control borders around the given rectangle and returns the portion of rect left.
        /// </summary>
        public virtual RectangleF Draw(Graphics g, RectangleF rect, Font defaultFont)
        {
            // Kept for HitTest; it is the full rectangle including the borders. Before the first
            // Draw it is empty and HitTest returns false.
            itemRect = rect;
            if (leftBorderWidth > 0)
            {
                // The pen is never wider than the cell.
                float pwidth = leftBorderWidth < rect.Width ? leftBorderWidth : rect.Width;
                using (Pen pen = new Pen(leftBorderColor, pwidth))
                {
                    g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
                }
                rect.X += leftBorderWidth;
                rect.Width -= pwidth;
            }

            if (topBorderWidth > 0)
            {
                float pheight = topBorderWidth < rect.Height ? topBorderWidth : rect.Height;
                using (Pen pen = new Pen(topBorderColor, pheight))
                {
                    g.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
                }
                rect.Y += topBorderWidth;
                rect.Height -= pheight;
            }
            // The returned rectangle excludes the border lines.
            return rect;
        }

        /// <summary>
        /// Returns whether this point lies within this item.
        /// </summary>
        public virtual bool HitTest(PointF pt)
        {
            return itemRect.Contains(pt);
        }
    }

    /// <summary>
    /// Draws text in a table cell.
    /// </summary>
    public class TableTextItem : TableItem
    {
        string text;
        Font font;
        Padding padding = new Padding(0);
        Color bkColor = Color.White;
        Color foreColor = Color.Black;
        ContentAlignment alignment = ContentAlignment.TopLeft;

        public TableTextItem()
        {
            text = "";
        }

        public TableTextItem(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>If null, will be drawn in the default font.</summary>
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Padding Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        /// <summary>
        /// Color for inside the padded area.
        /// </summary>
        public Color BkColor
        {
            get { return bkColor; }
            set { bkColor = value; }
        }

        /// <summary>
        /// Color for text. Default is Black.
        /// </summary>
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        /// <summary>
        /// Alignment for text (TopLeft, TopCenter, TopRight, MiddleLeft, etc.). Default is TopLeft 
        /// </summary>
        public ContentAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        /// <summary>
        /// Area needed to draw this item based on available width. Pass require width = 0f if not known (i.e. measuring the minimum width needed to draw this item).
        /// </summary>
        public override SizeF Measure(Graphics g, Font defaultFont, float width)
        {
            // The base size already holds the border width and height, so the text size is added
            // on top of it.
            SizeF sz = base.Measure(g, defaultFont, width);  // keep any left or top width of border

            // get height and width needed
            if (font != null)
                if (width > 0f)
                {
                    // The wrap width is the given width minus the left border and the horizontal
                    // padding, e.g. 100 - 2 - 10 = 88 pixels, truncated to int for MeasureString.
                    width -= sz.Width;
                    // If nothing is left for text, no text is measured and only border and padding
                    // count.
                    if (width - padding.Horizontal > 0f)
                        sz += g.MeasureString(text, font, (int)(width - padding.Horizontal));
                }
                else
                    sz += g.MeasureString(text, font);
            else
                if (width > 0f)
                {
                    width -= sz.Width;
                    if (width - padding.Horizontal > 0f)
                        sz += g.MeasureString(text, defaultFont, (int)(width - padding.Horizontal));
                }
                else
                    sz += g.MeasureString(text, defaultFont);
            sz.Height += padding.Vertical;  // add in the vertical and horizontal padding we need to measure
            // With a given width, the result width is that width minus the left border, e.g. 98
            // for width 100 and border 2, and it replaces the measured text width. Without a width
            // it is border plus text plus horizontal padding.
            if (width > 0f)
                sz.Width = width;
            else
                sz.Width += padding.Horizontal;
            return sz;
        }

        /// <summary>
        /// Draws text into a given rectangle with specified alignment and returns the portion of the rectangle left.
        /// </summary>
        public override RectangleF Draw(Graphics g, RectangleF rect, Font defaultFont)
        {
            rect = base.Draw(g, rect, defaultFont);     // draw the border and get the remaining rect
            // Color.Transparent skips the fill; any other color covers the whole area inside the
            // borders, padding included.
            if (bkColor != Color.Transparent)
            {
                using (Brush brush = new SolidBrush(bkColor))   // draw in the padding area with the background color
                    g.FillRectangle(brush, rect);
            }
            // Null or whitespace text draws nothing and returns the area inside the borders.
            if (!string.IsNullOrWhiteSpace(text))
            {
                float w = rect.Width - padding.Horizontal;      // calculate the width inside the padding
                float h = rect.Height - padding.Vertical;
                // Padding that leaves no positive area skips the text, and the returned rectangle
                // stays the area inside the borders.
                if (w > 0f && h > 0f)
                {
                    float x = rect.Left + padding.Left;         // calculate the top left point taking the padding into account
                    float y = rect.Top + padding.Top;
                    // From here rect is the content area inside the padding, used for alignment
                    // and returned.
                    rect.X = x; rect.Y = y; rect.Width = w; rect.Height = h;    // create the rectangle we are targeting to re-center the text

                    using (Brush brush = new SolidBrush(foreColor))
                    {
                        StringFormat f = new StringFormat();    // determine alignment constraints
                        // An alignment not listed keeps the StringFormat defaults, Near and Near,
                        // which draw like TopLeft.
                        switch (alignment)
                        {
                            case ContentAlignment.TopLeft:
                                f.Alignment = StringAlignment.Near; f.LineAlignment = StringAlignment.Near; break;
                            case ContentAlignment.TopCenter:
                                f.Alignment = StringAlignment.Center; f.LineAlignment = StringAlignment.Near; break;
                            case ContentAlignment.TopRight:
                                f.Alignment = StringAlignment.Far; f.LineAlignment = StringAlignment.Near; break;
                            case ContentAlignment.MiddleLeft:
                                f.Alignment = StringAlignment.Near; f.LineAlignment = StringAlignment.Center; break;
                            case ContentAlignment.MiddleCenter:
                                f.Alignment = StringAlignment.Center; f.LineAlignment = StringAlignment.Center; break;
                            case ContentAlignment.MiddleRight:
                                f.Alignment = StringAlignment.Far; f.LineAlignment = StringAlignment.Center; break;
                            case ContentAlignment.BottomLeft:
                                f.Alignment = StringAlignment.Near; f.LineAlignment = StringAlignment.Far; break;
                            case ContentAlignment.BottomCenter:
                                f.Alignment = StringAlignment.Center; f.LineAlignment = StringAlignment.Far; break;
                            case ContentAlignment.BottomRight:
                                f.Alignment = StringAlignment.Far; f.LineAlignment = StringAlignment.Far; break;
                        }

                        if (font != null)
                            g.DrawString(text, font, brush, rect, f);
                        else
                            g.DrawString(text, defaultFont, brush, rect, f);
                    }
                }
            }
            return rect;
        }

        /// <summary>
        /// Returns null when the item was built with null text.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
