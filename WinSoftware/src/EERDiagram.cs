/*
 * Draws a line diagram with two independent y scales into a new bitmap. XValue gives the x grid
 * positions and labels; each Curve carries its own scale, values and optional dashed level line.
 * Both curves are positioned through XPos, so the i-th value of either curve falls on the i-th
 * grid line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WinSoftware
{
    /// <summary>
    /// One point of the x axis: its value and an optional label (the value is shown when the label is null).
    /// </summary>
    public class XValue
    {
        public double Value;
        public string Text;

        public XValue(double value, string text)
        {
            Value = value;
            Text = text;
        }

        public override string ToString()
        {
            return Text ?? Value.ToString();
        }
    }

    /// <summary>
    /// A curve of the diagram, drawn against its own y scale (first entry = bottom, last = top).
    /// </summary>
    public class Curve
    {
        public string Name = "";
        public string Unit = "";
        public Color Color = Color.Black;
        /// <summary>
        /// Only the first and last entries set the plotted range. Every entry, including those in
        /// between, is drawn as a scale label at its own height.
        /// </summary>
        public List<double> YScale = new List<double>();
        public List<double> Y = new List<double>();
        public bool DrawLevel;
        public double Level;
        public string NameLevel = "";
    }

    /// <summary>
    /// Part-load diagram: capacity (left axis) and efficiency (right axis) over the load steps of the x axis.
    /// </summary>
    public class EERDiagram
    {
        public List<XValue> XAxis = new List<XValue>();
        public string XUnit = "";
        public Curve LeftCurve;
        public Curve RightCurve;

        /// <summary>
        /// The returned bitmap is not disposed here; the caller owns it.
        /// </summary>
        public Bitmap CreateDiagram(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                // The margins leave 34 pixels left and right for the scale labels, 22 above for
                // the curve titles and 30 below for the x labels and unit. For 400 x 300 the area
                // is 332 x 248, starting at (34, 22).
                Rectangle area = new Rectangle(34, 22, width - 68, height - 52);
                g.DrawRectangle(Pens.Gray, area);

                for (int i = 0; i < XAxis.Count; i++)
                {
                    float x = XPos(area, i);
                    g.DrawLine(Pens.Gainsboro, x, area.Top, x, area.Bottom);
                    string text = XAxis[i].ToString();
                    g.DrawString(text, font, Brushes.Black, x - g.MeasureString(text, font).Width / 2, area.Bottom + 3);
                }
                SizeF unitSize = g.MeasureString(XUnit, font);
                g.DrawString(XUnit, font, Brushes.Black, area.Left + (area.Width - unitSize.Width) / 2, area.Bottom + 15);

                DrawCurve(g, font, area, LeftCurve, true);
                DrawCurve(g, font, area, RightCurve, false);
            }
            return bmp;
        }

        private float XPos(Rectangle area, int index)
        {
            // A single x value sits in the middle. More values are spread evenly with an 8 pixel
            // inset: left 34, width 332 and 5 values give x = 42, 121, 200, 279, 358.
            return XAxis.Count < 2 ? area.Left + area.Width / 2f : area.Left + 8 + index * (area.Width - 16f) / (XAxis.Count - 1);
        }

        private void DrawCurve(Graphics g, Font font, Rectangle area, Curve curve, bool left)
        {
            // At least two scale entries are needed to form a range; otherwise the whole curve,
            // title included, is skipped.
            if (curve == null || curve.YScale.Count < 2)
            {
                return;
            }
            double min = curve.YScale[0], max = curve.YScale[curve.YScale.Count - 1];
            // Maps min..max linearly onto area.Bottom..area.Top and uses 0 for a flat or
            // descending scale, so it never divides by zero. With min 0, max 100, top 22 and
            // height 248, the value 50 gives y = 270 − 124 = 146.
            Func<double, float> yPos = v => (float)(area.Bottom - (max > min ? (v - min) / (max - min) : 0) * area.Height);

            using (Brush brush = new SolidBrush(curve.Color))
            using (Pen pen = new Pen(curve.Color, 2))
            {
                foreach (double v in curve.YScale)
                {
                    string text = v.ToString("0.##");
                    SizeF size = g.MeasureString(text, font);
                    g.DrawString(text, font, brush, left ? area.Left - size.Width - 2 : area.Right + 2, yPos(v) - size.Height / 2);
                }
                string title = (curve.Name + " " + curve.Unit).Trim();
                SizeF titleSize = g.MeasureString(title, font);
                g.DrawString(title, font, brush, left ? area.Left - 30 : area.Right + 30 - titleSize.Width, area.Top - titleSize.Height - 4);

                List<PointF> points = new List<PointF>();
                // Points are paired by index; extra values in Y or extra x positions are ignored.
                for (int i = 0; i < curve.Y.Count && i < XAxis.Count; i++)
                {
                    // Values are clamped into the scale range, so no point leaves the frame.
                    points.Add(new PointF(XPos(area, i), yPos(Math.Max(min, Math.Min(max, curve.Y[i])))));
                }
                // DrawLines needs at least two points; a single value is shown by its dot only.
                if (points.Count > 1)
                {
                    g.DrawLines(pen, points.ToArray());
                }
                foreach (PointF p in points)
                {
                    g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                }

                if (curve.DrawLevel)
                {
                    float y = yPos(curve.Level);
                    using (Pen dash = new Pen(curve.Color, 1) { DashStyle = DashStyle.Dash })
                    {
                        g.DrawLine(dash, area.Left, y, area.Right, y);
                    }
                    g.DrawString(curve.NameLevel + " " + curve.Level.ToString("0.##"), font, brush, area.Left + 2, y - font.Height - 1);
                }
            }
        }
    }
}
