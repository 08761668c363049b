// Stand-in for MigraDoc.Rendering.Printing.MigraDocPrintDocument, which the MigraDocCore port (MigraDocCore.Rendering 1.3.67)
// leaves out. A System.Drawing.Printing.PrintDocument that prints the pages of a prepared DocumentRenderer: each page is
// rendered with DocumentRenderer.RenderPage into an XGraphics whose renderer (GdiRenderer below) draws on the printer's Graphics.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using PdfSharpCore.Drawing;

namespace MigraDocCore.Rendering.Printing
{
    public class MigraDocPrintDocument : PrintDocument
    {
        private readonly DocumentRenderer renderer;
        private int page;

        public MigraDocPrintDocument(DocumentRenderer renderer)
        {
            this.renderer = renderer;
        }

        public DocumentRenderer Renderer { get { return renderer; } }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            if (renderer.FormattedDocument == null)
                renderer.PrepareDocument();
            page = PrinterSettings.PrintRange == PrintRange.SomePages ? PrinterSettings.FromPage : 1;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            int last = renderer.FormattedDocument.PageCount;
            if (PrinterSettings.PrintRange == PrintRange.SomePages && PrinterSettings.ToPage < last)
                last = PrinterSettings.ToPage;
            Graphics g = e.Graphics;
            GraphicsState state = g.Save();
            g.PageUnit = GraphicsUnit.Point;
            if (!PrintController.IsPreview)
                g.TranslateTransform(-e.PageSettings.HardMarginX * 0.72f, -e.PageSettings.HardMarginY * 0.72f);
            else
            {   // the preview's bitmap: libgdiplus sets text there in pixels under PageUnit Point, so points become the world units
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(g.DpiX / 72f, g.DpiY / 72f);
            }
            PageInfo info = renderer.FormattedDocument.GetPageInfo(page);
            XGraphics gfx = XGraphics.FromRenderer(new GdiRenderer(g), new XSize(info.Width.Point, info.Height.Point), XGraphicsUnit.Point, XPageDirection.Downwards);
            renderer.RenderPage(gfx, page);
            g.Restore(state);
            page++;
            e.HasMorePages = page <= last;
        }

        /// <summary>Draws what XGraphics hands on (page units: points) on a System.Drawing.Graphics.</summary>
        private class GdiRenderer : IXGraphicsRenderer
        {
            private readonly Graphics g;
            private readonly Dictionary<XGraphicsState, GraphicsState> states = new Dictionary<XGraphicsState, GraphicsState>();
            private readonly Dictionary<XGraphicsContainer, GraphicsContainer> containers = new Dictionary<XGraphicsContainer, GraphicsContainer>();

            public GdiRenderer(Graphics g) { this.g = g; }

            private static Color C(XColor c) { return Color.FromArgb((int)(c.A * 255), c.R, c.G, c.B); }
            /// <summary>
            /// Only the pen's colour and width carry over, so dash styles, line caps and joins are
            /// lost, whereas PDFsharp's XGraphics on GDI+ applies them.
            /// </summary>
            private static Pen P(XPen p) { return new Pen(C(p.Color), (float)p.Width); }
            /// <summary>
            /// Any brush other than a solid one, such as a gradient brush, paints plain black here,
            /// whereas PDFsharp's GDI+ drawing fills the gradient.
            /// </summary>
            private static Brush B(XBrush b)
            {
                XSolidBrush s = b as XSolidBrush;
                return new SolidBrush(s != null ? C(s.Color) : Color.Black);
            }
            private static PointF[] Pts(XPoint[] p)
            {
                PointF[] r = new PointF[p.Length];
                for (int i = 0; i < p.Length; i++) r[i] = new PointF((float)p[i].X, (float)p[i].Y);
                return r;
            }
            private static RectangleF R(double x, double y, double w, double h) { return new RectangleF((float)x, (float)y, (float)w, (float)h); }
            private static FillMode F(XFillMode m) { return m == XFillMode.Winding ? FillMode.Winding : FillMode.Alternate; }

            public void Close() { }
            public void DrawLine(XPen pen, double x1, double y1, double x2, double y2) { using (Pen p = P(pen)) g.DrawLine(p, (float)x1, (float)y1, (float)x2, (float)y2); }
            public void DrawLines(XPen pen, XPoint[] points) { using (Pen p = P(pen)) g.DrawLines(p, Pts(points)); }
            public void DrawBezier(XPen pen, double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
            {
                using (Pen p = P(pen)) g.DrawBezier(p, (float)x1, (float)y1, (float)x2, (float)y2, (float)x3, (float)y3, (float)x4, (float)y4);
            }
            public void DrawBeziers(XPen pen, XPoint[] points) { using (Pen p = P(pen)) g.DrawBeziers(p, Pts(points)); }
            public void DrawCurve(XPen pen, XPoint[] points, double tension) { using (Pen p = P(pen)) g.DrawCurve(p, Pts(points), (float)tension); }
            public void DrawArc(XPen pen, double x, double y, double w, double h, double start, double sweep)
            {
                using (Pen p = P(pen)) g.DrawArc(p, R(x, y, w, h), (float)start, (float)sweep);
            }
            public void DrawRectangle(XPen pen, XBrush brush, double x, double y, double w, double h)
            {
                if (brush != null) using (Brush b = B(brush)) g.FillRectangle(b, R(x, y, w, h));
                if (pen != null) using (Pen p = P(pen)) g.DrawRectangle(p, (float)x, (float)y, (float)w, (float)h);
            }
            public void DrawRectangles(XPen pen, XBrush brush, XRect[] rects)
            {
                foreach (XRect r in rects) DrawRectangle(pen, brush, r.X, r.Y, r.Width, r.Height);
            }
            /// <summary>
            /// The ew and eh radii are ignored, so corners come out square, unlike PDFsharp's
            /// XGraphics on GDI+, which rounds them.
            /// </summary>
            public void DrawRoundedRectangle(XPen pen, XBrush brush, double x, double y, double w, double h, double ew, double eh)
            {
                DrawRectangle(pen, brush, x, y, w, h);
            }
            public void DrawEllipse(XPen pen, XBrush brush, double x, double y, double w, double h)
            {
                if (brush != null) using (Brush b = B(brush)) g.FillEllipse(b, R(x, y, w, h));
                if (pen != null) using (Pen p = P(pen)) g.DrawEllipse(p, R(x, y, w, h));
            }
            public void DrawPolygon(XPen pen, XBrush brush, XPoint[] points, XFillMode mode)
            {
                if (brush != null) using (Brush b = B(brush)) g.FillPolygon(b, Pts(points), F(mode));
                if (pen != null) using (Pen p = P(pen)) g.DrawPolygon(p, Pts(points));
            }
            public void DrawPie(XPen pen, XBrush brush, double x, double y, double w, double h, double start, double sweep)
            {
                if (brush != null) using (Brush b = B(brush)) g.FillPie(b, (float)x, (float)y, (float)w, (float)h, (float)start, (float)sweep);
                if (pen != null) using (Pen p = P(pen)) g.DrawPie(p, (float)x, (float)y, (float)w, (float)h, (float)start, (float)sweep);
            }
            public void DrawClosedCurve(XPen pen, XBrush brush, XPoint[] points, double tension, XFillMode mode)
            {
                if (brush != null) using (Brush b = B(brush)) g.FillClosedCurve(b, Pts(points), F(mode), (float)tension);
                if (pen != null) using (Pen p = P(pen)) g.DrawClosedCurve(p, Pts(points), (float)tension, F(mode));
            }
            /// <summary>
            /// This empty body draws nothing for any path, whereas PDFsharp's GDI+ XGraphics fills
            /// and strokes path figures.
            /// </summary>
            public void DrawPath(XPen pen, XBrush brush, XGraphicsPath path)
            {
                // the path's geometry is internal to PdfSharpCore; MigraDoc documents draw none (only charts do)
            }
            public void DrawString(string s, XFont font, XBrush brush, XRect layout, XStringFormat format)
            {
                // the face the layout was measured with (internal to PdfSharpCore; without the document's font its fallback face may be bold)
                object face = typeof(XFont).GetProperty("GlyphTypeface", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(font, null);
                bool bold = (bool)face.GetType().GetProperty("IsBold").GetValue(face, null), italic = (bool)face.GetType().GetProperty("IsItalic").GetValue(face, null);
                FontStyle st = (bold ? FontStyle.Bold : 0) | (italic ? FontStyle.Italic : 0) | (font.Underline ? FontStyle.Underline : 0);
                using (Font f = new Font(font.FontFamily.Name, (float)font.Size, st, GraphicsUnit.World))     // sizes in points, as the page
                using (Brush b = B(brush))
                using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
                {
                    sf.Alignment = format.Alignment == XStringAlignment.Center ? StringAlignment.Center : format.Alignment == XStringAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
                    // XGraphics hands on the base line for LineAlignment.BaseLine: move up by the font's ascent
                    float y = (float)layout.Y;
                    if (format.LineAlignment == XLineAlignment.BaseLine)
                        y -= f.FontFamily.GetCellAscent(st) * f.Size / f.FontFamily.GetEmHeight(st);
                    float x = (float)layout.X;
                    if (layout.Width > 0 && sf.Alignment != StringAlignment.Near)
                        g.DrawString(s, f, b, new RectangleF(x, y, (float)layout.Width, f.GetHeight(g) * 2), sf);
                    else
                        g.DrawString(s, f, b, x, y, sf);
                }
            }
            /// <summary>
            /// PDFsharp's XGraphics on GDI+ draws the picture itself, whereas this stub only
            /// outlines the target area.
            /// </summary>
            public void DrawImage(XImage image, double x, double y, double w, double h)
            {
                // images are not decoded here: their place is framed
                using (Pen p = new Pen(Color.LightGray, 0.5f)) g.DrawRectangle(p, (float)x, (float)y, (float)w, (float)h);
            }
            /// <summary>
            /// The src rectangle and unit are ignored, so no crop to a source region happens; the
            /// frame simply covers dest.
            /// </summary>
            public void DrawImage(XImage image, XRect dest, XRect src, XGraphicsUnit unit) { DrawImage(image, dest.X, dest.Y, dest.Width, dest.Height); }
            public void Save(XGraphicsState state) { states[state] = g.Save(); }
            public void Restore(XGraphicsState state)
            {
                GraphicsState s;
                if (states.TryGetValue(state, out s)) { g.Restore(s); states.Remove(state); }
            }
            public void BeginContainer(XGraphicsContainer container, XRect dstrect, XRect srcrect, XGraphicsUnit unit) { containers[container] = g.BeginContainer(); }
            public void EndContainer(XGraphicsContainer container)
            {
                GraphicsContainer c;
                if (containers.TryGetValue(container, out c)) { g.EndContainer(c); containers.Remove(container); }
            }
            public void AddTransform(XMatrix m, XMatrixOrder order)
            {
                using (Matrix mx = new Matrix((float)m.M11, (float)m.M12, (float)m.M21, (float)m.M22, (float)m.OffsetX, (float)m.OffsetY))
                    g.MultiplyTransform(mx, order == XMatrixOrder.Append ? MatrixOrder.Append : MatrixOrder.Prepend);
            }
            /// <summary>
            /// This empty body leaves the clip region untouched, unlike PDFsharp's GDI+ XGraphics,
            /// which combines the path into the clip.
            /// </summary>
            public void SetClip(XGraphicsPath path, XCombineMode mode) { }
            public void ResetClip() { g.ResetClip(); }
            public void WriteComment(string comment) { }
        }
    }
}
