/*
 * Renders a limit diagram of a LimitData into a Graphics or a new bitmap, without any control.
 * Layout fixes the shown data range and the plot rectangle and stores them in view, scaleX and
 * scaleY. ToScreen, ToData and every drawing step read these, so Layout must run before any
 * conversion. Draw paints in a fixed order: background, plot fill, axes and grid. Then, clipped to
 * the plot area, come region fills, region outlines, hints, restriction lines, numbered markers
 * and the set point, and last the plot border. Restriction colours come from one palette indexed
 * by position, which the legend bitmap shares.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalreVel
{
    /// <summary>
    /// Draws a limit diagram (axes, regions, hints, restriction lines, markers and set point) without a window.
    /// </summary>
    public class VirtualLimitDiagram
    {
        /// <summary>
        /// Palette for restriction lines, picked by the line's position modulo six, so a seventh
        /// line reuses red.
        /// </summary>
        private static readonly Color[] RestrictionColors = { Color.Red, Color.Blue, Color.DarkGreen, Color.DarkOrange, Color.Magenta, Color.Brown };

        public LimitDiagramSettings Settings { get; } = new LimitDiagramSettings();
        /// <summary>Restriction lines by name: rows of (x, y); values of -900 and below are gaps.</summary>
        public Dictionary<string, double[,]> LimitRestriction { get; } = new Dictionary<string, double[,]>();

        /// <summary>Plot area in pixels of the last layout.</summary>
        internal RectangleF PlotArea { get; private set; }
        /// <summary>
        /// Shown data range set by Layout; because RectangleF.Top is its Y value, view.Top holds
        /// the smallest shown Y and view.Bottom the largest.
        /// </summary>
        private RectangleF view;
        /// <summary>
        /// Pixels per data unit on each axis, set by Layout and used by both conversions and by the
        /// region transform.
        /// </summary>
        private float scaleX, scaleY;

        /// <summary>
        /// Renders the whole diagram into a new bitmap on a white background; the caller owns the
        /// bitmap and must dispose it.
        /// </summary>
        public Bitmap Draw(LimitData data, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                Draw(g, data, new Rectangle(0, 0, width, height), Color.White);
            }
            return result;
        }

        /// <summary>
        /// Computes the plot area and the shown data range for a drawing of the data into bounds.
        /// </summary>
        internal void Layout(LimitData data, Rectangle bounds, Font font)
        {
            // A zoom factor of zero or below counts as 1, so the full data range is shown.
            float zoom = Settings.ZoomFactor > 0 ? Settings.ZoomFactor : 1f;
            float w = (data.MaxX - data.MinX) / zoom, h = (data.MaxY - data.MinY) / zoom;
            // The zoomed range stays centred on the data range: for MinX -10, MaxX 30 and zoom 2,
            // w is 20 and the view runs from 0 to 20.
            view = new RectangleF((data.MinX + data.MaxX - w) / 2, (data.MinY + data.MaxY - h) / 2, w, h);
            // The margins leave room for Y labels on the left (three font heights), the Y title
            // above, and the X labels and title below; Math.Max keeps the plot at least one pixel
            // in size even in tiny bounds.
            float left = bounds.Left + font.Height * 3, top = bounds.Top + font.Height + 6;
            PlotArea = new RectangleF(left, top, Math.Max(1, bounds.Right - 12 - left), Math.Max(1, bounds.Bottom - 2 * font.Height - 8 - top));
            // An empty data range would divide by zero, so it is treated as one unit wide.
            scaleX = PlotArea.Width / (w != 0 ? w : 1);
            scaleY = PlotArea.Height / (h != 0 ? h : 1);
        }

        internal PointF ToScreen(float x, float y)
        {
            // Y grows upward in data but downward on screen, so it is measured up from the plot
            // bottom; a point at the view's minimum lands on PlotArea.Left and PlotArea.Bottom.
            return new PointF(PlotArea.Left + (x - view.Left) * scaleX, PlotArea.Bottom - (y - view.Top) * scaleY);
        }

        internal PointF ToData(PointF p)
        {
            // Inverse of ToScreen: turns a pixel position back into data values using the last
            // layout.
            return new PointF(view.Left + (p.X - PlotArea.Left) / scaleX, view.Top + (PlotArea.Bottom - p.Y) / scaleY);
        }

        internal void Draw(Graphics g, LimitData data, Rectangle bounds, Color backColor)
        {
            LimitDiagramStyle style = Settings.Style;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Font font = new Font(FontFamily.GenericSansSerif, 11f, GraphicsUnit.Pixel))
            {
                // Layout must run first, because every later step converts with the values it
                // sets.
                Layout(data, bounds, font);
                using (Brush back = new SolidBrush(backColor))
                    g.FillRectangle(back, bounds);
                using (Brush fill = new SolidBrush(data.GetDiagramFillColor(Settings)))
                    g.FillRectangle(fill, PlotArea);
                // Axes, grid and labels are drawn before the clip is set, so labels outside the
                // plot area stay visible.
                DrawAxes(g, data, font);

                // The state is saved so the clip can be undone after the set point is drawn; the
                // border at the end is drawn unclipped.
                GraphicsState state = g.Save();
                g.SetClip(PlotArea);
                PointF origin = ToScreen(0, 0);
                // This matrix maps data to pixels the same way ToScreen does: x times scaleX plus
                // the screen X of data 0, with Y mirrored.
                using (Matrix matrix = new Matrix(scaleX, 0, 0, -scaleY, origin.X, origin.Y))
                {
                    List<GraphicsPath> paths = new List<GraphicsPath>();
                    foreach (RegionData region in data.regions)
                    {
                        region.MakePath();
                        // The region's own path stays in data units; only the clone is
                        // transformed, and the clone is disposed after its outline is drawn.
                        GraphicsPath path = (GraphicsPath)region.path.Clone();
                        path.Transform(matrix);
                        paths.Add(path);
                        // Only closed regions are filled; open ones get just an outline.
                        if (region.IsClosed)
                        {
                            using (Brush brush = new SolidBrush(style.GetFillColor(region.fillStyle, Color.Transparent)))
                                g.FillPath(brush, path);
                        }
                    }
                    // Outlines are drawn in a second pass after all fills, so a later region's
                    // fill cannot cover an earlier outline. paths[i] matches data.regions[i]
                    // because one path is added per region, in order.
                    for (int i = 0; i < paths.Count; i++)
                    {
                        using (Pen pen = style.CreatePen(data.regions[i].lineStyle))
                            g.DrawPath(pen, paths[i]);
                        paths[i].Dispose();
                    }
                }

                foreach (HintData hint in data.hints)
                {
                    // Each hint gets its own font from its text style, and its data position
                    // becomes the top-left corner of the text.
                    LimitDiagramStyle.TextStyle text = style.GetTextStyle(hint.Style);
                    using (Font hintFont = new Font(FontFamily.GenericSansSerif, text.Size, text.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
                    using (Brush brush = new SolidBrush(text.Color))
                        g.DrawString(hint.Text, hintFont, brush, ToScreen(hint.X, hint.Y));
                }

                // index counts restriction lines in the dictionary's enumeration order, the same
                // number DrawRestrictionLegend takes, so a line and its legend share a colour.
                int index = 0;
                foreach (double[,] line in LimitRestriction.Values)
                {
                    using (Pen pen = CreateRestrictionPen(index++))
                        DrawRestriction(g, pen, line);
                }

                using (Font bold = new Font(font, FontStyle.Bold))
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    // Markers are numbered by list position, so a hidden marker still uses up its
                    // number and the shown numbers can skip.
                    for (int i = 0; i < Settings.Marker.Count; i++)
                    {
                        if (!Settings.Marker[i].Show)
                            continue;
                        PointF p = ToScreen(Settings.Marker[i].Position.X, Settings.Marker[i].Position.Y);
                        // A 16-pixel circle centred on the marker, with the marker's number
                        // centred inside it.
                        RectangleF circle = new RectangleF(p.X - 8, p.Y - 8, 16, 16);
                        g.FillEllipse(Brushes.White, circle);
                        g.DrawEllipse(Pens.Black, circle);
                        g.DrawString((i + 1).ToString(), bold, Brushes.Black, circle, center);
                    }
                }

                if (Settings.ShowSetPoint)
                {
                    PointF p = ToScreen(data.SetPointX, data.SetPointY);
                    using (Pen dash = new Pen(Color.DarkRed) { DashStyle = DashStyle.Dash })
                    {
                        // Dashed guides run from the left edge and down to the bottom edge of the
                        // plot to point at the set point's values on the axes.
                        g.DrawLine(dash, PlotArea.Left, p.Y, p.X, p.Y);
                        g.DrawLine(dash, p.X, p.Y, p.X, PlotArea.Bottom);
                    }
                    g.FillEllipse(Brushes.Red, p.X - 5, p.Y - 5, 10, 10);
                    g.DrawEllipse(Pens.Black, p.X - 5, p.Y - 5, 10, 10);
                    // The label shows each value with at most one decimal, so 12.34 and -5 read
                    // "12.3 / -5", placed up and to the right of the dot.
                    g.DrawString(string.Format("{0:0.#} / {1:0.#}", data.SetPointX, data.SetPointY), font, Brushes.Black, p.X + 7, p.Y - font.Height - 2);
                }
                g.Restore(state);
            }
            // The border is drawn after the restore, so it is not clipped to PlotArea and lies
            // over any region touching the edge.
            g.DrawRectangle(Pens.Black, PlotArea.X, PlotArea.Y, PlotArea.Width, PlotArea.Height);
        }

        private void DrawAxes(Graphics g, LimitData data, Font font)
        {
            // Both axes share the data's single unit; any unit other than Fahrenheit is labelled
            // in Celsius.
            string unit = data.DataUnit == LimitDataUnit.Fahrenheit ? "°F" : "°C";
            float stepX = NiceStep(view.Width), stepY = NiceStep(view.Height);
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                // Starts at the first multiple of the step at or above the view's minimum; the
                // tolerance of a thousandth of a step keeps the last line despite rounding in the
                // repeated sums.
                for (double x = Math.Ceiling(view.Left / stepX) * stepX; x <= view.Right + stepX / 1000; x += stepX)
                {
                    float px = ToScreen((float)x, 0).X;
                    g.DrawLine(Pens.LightGray, px, PlotArea.Top, px, PlotArea.Bottom);
                    // Rounding to three decimals hides float artefacts of the summed steps in the
                    // labels.
                    g.DrawString(Math.Round(x, 3).ToString(), font, Brushes.Black, px, PlotArea.Bottom + 3, center);
                }
                for (double y = Math.Ceiling(view.Top / stepY) * stepY; y <= view.Bottom + stepY / 1000; y += stepY)
                {
                    float py = ToScreen(0, (float)y).Y;
                    g.DrawLine(Pens.LightGray, PlotArea.Left, py, PlotArea.Right, py);
                    g.DrawString(Math.Round(y, 3).ToString(), font, Brushes.Black, PlotArea.Left - 3, py, right);
                }
            }
            string titleX = data.TitleX + " [" + unit + "]";
            SizeF size = g.MeasureString(titleX, font);
            // The X title is right-aligned with the plot and sits one text line below the tick
            // labels.
            g.DrawString(titleX, font, Brushes.Black, PlotArea.Right - size.Width, PlotArea.Bottom + font.Height + 5);
            g.DrawString(data.TitleY + " [" + unit + "]", font, Brushes.Black, PlotArea.Left - font.Height * 2, PlotArea.Top - font.Height - 4);
        }

        /// <summary>
        /// A step of 1, 2 or 5 times a power of ten that gives about eight grid lines.
        /// </summary>
        private static float NiceStep(float range)
        {
            // Dividing by eight aims at about eight intervals; a zero range returns 1 so the grid
            // loops still advance.
            double raw = Math.Abs(range) / 8;
            if (raw <= 0)
                return 1;
            // For example, range 37 gives raw 4.625, magnitude 1 and norm 4.625; that is below 7,
            // so the step is 5, giving about eight lines.
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double norm = raw / magnitude;
            return (float)((norm < 1.5 ? 1 : norm < 3 ? 2 : norm < 7 ? 5 : 10) * magnitude);
        }

        private static Pen CreateRestrictionPen(int index)
        {
            // Dashed 2-pixel pen; the caller disposes it.
            return new Pen(RestrictionColors[index % RestrictionColors.Length], 2f) { DashStyle = DashStyle.Dash };
        }

        private void DrawRestriction(Graphics g, Pen pen, double[,] line)
        {
            List<PointF> points = new List<PointF>();
            // The loop runs one index past the last row, so the final run of points is drawn the
            // same way as runs ended by a gap.
            for (int i = line.GetLowerBound(0); i <= line.GetUpperBound(0) + 1; i++)
            {
                // A row counts as a gap if either coordinate is -900 or less, or if the index is
                // past the end.
                bool valid = i <= line.GetUpperBound(0) && line[i, 0] > -900 && line[i, 1] > -900;
                if (valid)
                    points.Add(ToScreen((float)line[i, 0], (float)line[i, 1]));
                if (!valid)
                {
                    // A run needs two points to form a line, so a single point between gaps is
                    // dropped; rows (0,0), (1,1), (-999,0), (2,2), (3,3) give two separate lines.
                    if (points.Count > 1)
                        g.DrawLines(pen, points.ToArray());
                    points.Clear();
                }
            }
        }

        /// <summary>
        /// Draws the legend symbol of the restriction line with the given number (order of <see cref="LimitRestriction"/>).
        /// </summary>
        public Bitmap DrawRestrictionLegend(int index, int width, int height)
        {
            // Legend sample: a horizontal line across the middle on white, drawn with the same pen
            // that Draw uses for line number index.
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            using (Pen pen = CreateRestrictionPen(index))
            {
                g.Clear(Color.White);
                g.DrawLine(pen, 2, height / 2, width - 3, height / 2);
            }
            return result;
        }
    }
}
