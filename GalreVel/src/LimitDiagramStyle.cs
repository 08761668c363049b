/*
 * Holds fill colours, line styles and text styles keyed by style number, filled either from
 * default colours per closed region or by parsing style lines one at a time. Lookups of a missing
 * number fall back to a caller-given colour or a fresh default style object, so drawing code never
 * has to check whether a style exists. SetDefaults empties all three tables first, so it replaces
 * rather than adds to any styles parsed before it. LoadStyleFile parses into a new instance and
 * swaps it in only when at least one line was accepted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace GalreVel
{
    /// <summary>
    /// The fill, line and text styles a limit diagram refers to by number.
    /// Styles that are not defined draw as: no fill, thin black line, black 11 pixel text.
    /// </summary>
    public class LimitDiagramStyle
    {
        public class LineStyle
        {
            public Color Color = Color.Black;
            public float Width = 1f;
            public DashStyle Dash = DashStyle.Solid;
        }

        public class TextStyle
        {
            public Color Color = Color.Black;
            public float Size = 11f;
            public bool Bold;
        }

        /// <summary>
        /// Picked by Math.Abs(fillStyle) % 8, so numbers wrap around: style 10 gets index 2
        /// (Khaki), style -3 gets index 3 (LightSalmon).
        /// </summary>
        private static readonly Color[] DefaultFills =
        {
            Color.LightGreen, Color.LightSkyBlue, Color.Khaki, Color.LightSalmon,
            Color.Plum, Color.PaleTurquoise, Color.Wheat, Color.LightPink
        };

        public Dictionary<int, Color> Fills { get; } = new Dictionary<int, Color>();
        public Dictionary<int, LineStyle> Lines { get; } = new Dictionary<int, LineStyle>();
        public Dictionary<int, TextStyle> Texts { get; } = new Dictionary<int, TextStyle>();

        public Color GetFillColor(int fillStyle, Color undefined)
        {
            Color color;
            return Fills.TryGetValue(fillStyle, out color) ? color : undefined;
        }

        /// <summary>
        /// Returns a new Pen each call, which the caller owns and must dispose; a missing number
        /// gives a 1-pixel solid black pen.
        /// </summary>
        public Pen CreatePen(int lineStyle)
        {
            LineStyle line;
            if (!Lines.TryGetValue(lineStyle, out line))
                line = new LineStyle();
            return new Pen(line.Color, line.Width) { DashStyle = line.Dash };
        }

        /// <summary>
        /// Returns the stored instance itself, so changes made by the caller alter the style for
        /// every later lookup.
        /// </summary>
        public TextStyle GetTextStyle(int textStyle)
        {
            TextStyle text;
            return Texts.TryGetValue(textStyle, out text) ? text : new TextStyle();
        }

        /// <summary>
        /// Gives every fill style used by the data's closed regions a default colour (by style number).
        /// </summary>
        public void SetDefaults(LimitData data)
        {
            Fills.Clear();
            Lines.Clear();
            Texts.Clear();
            if (data == null)
                return;
            // Only closed regions get a fill entry; lines and texts stay empty and so draw with
            // the defaults.
            foreach (RegionData region in data.regions)
            {
                if (region.IsClosed)
                    Fills[region.fillStyle] = DefaultFills[Math.Abs(region.fillStyle) % DefaultFills.Length];
            }
        }

        /// <summary>
        /// Reads one style line (see <see cref="LimitDiagramSettings.LoadStyleFile"/>); false if it is no style.
        /// </summary>
        public bool ParseLine(string line)
        {
            string[] parts = line.Split(';');
            int id;
            // A style needs at least kind, number and colour, and the number must be an integer.
            if (parts.Length < 3 || !int.TryParse(parts[1].Trim(), out id))
                return false;
            // The colour is parsed before the kind is checked, so a malformed hex colour throws
            // even on an unknown kind, and LoadStyleFile then rejects the whole file.
            Color color = ParseColor(parts[2].Trim());
            switch (parts[0].Trim().ToLowerInvariant())
            {
                case "fill":
                    Fills[id] = color;
                    return true;
                case "line":
                    LineStyle lineStyle = new LineStyle { Color = color };
                    if (parts.Length > 3)
                        lineStyle.Width = float.Parse(parts[3].Trim(), CultureInfo.InvariantCulture);
                    if (parts.Length > 4)
                        lineStyle.Dash = (DashStyle)Enum.Parse(typeof(DashStyle), parts[4].Trim(), true);
                    Lines[id] = lineStyle;
                    return true;
                case "text":
                    TextStyle textStyle = new TextStyle { Color = color };
                    if (parts.Length > 3)
                        textStyle.Size = float.Parse(parts[3].Trim(), CultureInfo.InvariantCulture);
                    // Any fifth field other than "bold" leaves the text regular.
                    textStyle.Bold = parts.Length > 4 && parts[4].Trim().Equals("bold", StringComparison.OrdinalIgnoreCase);
                    Texts[id] = textStyle;
                    return true;
            }
            return false;
        }

        private static Color ParseColor(string text)
        {
            if (!text.StartsWith("#"))
                return Color.FromName(text);
            int argb = int.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            // Six hex digits carry no alpha, so alpha is forced to 255: "#FF0000" parses to
            // 0x00FF0000 and becomes opaque red.
            return text.Length == 7 ? Color.FromArgb(255, Color.FromArgb(argb)) : Color.FromArgb(argb);
        }

        /// <summary>
        /// Draws a legend symbol: a box in the fill style, outlined in the line style, on the background colour.
        /// </summary>
        public Bitmap DrawLegend(Color backColor, int fillStyle, int lineStyle, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            using (Brush back = new SolidBrush(backColor))
            using (Brush fill = new SolidBrush(GetFillColor(fillStyle, Color.Transparent)))
            using (Pen pen = CreatePen(lineStyle))
            {
                // DrawRectangle covers one pixel more than the width, so for width 20 the outline
                // spans x 2 to 17, leaving a 2-pixel margin on both sides.
                Rectangle box = new Rectangle(2, 2, width - 5, height - 5);
                g.FillRectangle(back, 0, 0, width, height);
                // An undefined fill style is transparent, so only the background shows inside the
                // box.
                g.FillRectangle(fill, box);
                g.DrawRectangle(pen, box);
            }
            return result;
        }
    }
}
