using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalreVel
{
    /// <summary>
    /// Window control showing a limit diagram. The set point (if shown and not locked) follows the mouse while the
    /// left button is held in the plot area; <see cref="OnSetPointChanged"/> is raised when the button is released.
    /// The hint of the region under the mouse is shown as tool tip.
    /// </summary>
    public class LimitDiagram : Control
    {
        private LimitData data = new LimitData();
        private bool dragging;
        private readonly ToolTip toolTip = new ToolTip();
        private string shownHint;

        public event EventHandler OnSetPointChanged;

        public LimitDiagram()
        {
            // Double buffering avoids flicker while dragging. The layout depends on
            // ClientRectangle, so a resize must repaint.
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        public LimitData Data
        {
            get { return data; }
            set
            {
                // Null is replaced so painting and mouse handling never meet null data.
                data = value ?? new LimitData();
                Invalidate();
            }
        }

        /// <summary>Diagram file the data was loaded from.</summary>
        public string ImageFileName { get; set; }
        public VirtualLimitDiagram VirtualDiagram { get; } = new VirtualLimitDiagram();
        public LimitDiagramSettings Settings
        {
            get { return VirtualDiagram.Settings; }
        }

        public bool ShowSetPoint
        {
            get { return Settings.ShowSetPoint; }
            set
            {
                Settings.ShowSetPoint = value;
                Invalidate();
            }
        }

        /// <summary>When set, the set point cannot be moved with the mouse.</summary>
        public bool SetpointLocked { get; set; }

        /// <summary>
        /// Replaces the styles by the default colours for the regions of <see cref="Data"/>.
        /// </summary>
        public void SetDefaultStyles()
        {
            Settings.Style.SetDefaults(data);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            VirtualDiagram.Draw(e.Graphics, data, ClientRectangle, BackColor);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // UpdateLayout runs first so the plot area matches the current size and data ranges
            // before the hit test.
            if (e.Button == MouseButtons.Left && ShowSetPoint && !SetpointLocked && UpdateLayout().Contains(e.Location))
            {
                dragging = true;
                MoveSetPoint(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                MoveSetPoint(e.Location);
                return;
            }
            // ToData depends on the layout, which may be stale after a resize or data change.
            UpdateLayout();
            string hint = null;
            PointF p = VirtualDiagram.ToData(e.Location);
            // Searched from the end, so the last region in the list that contains the point gives
            // the hint.
            for (int i = data.regions.Count - 1; i >= 0 && hint == null; i--)
            {
                RegionData region = data.regions[i];
                if (region.IsClosed && !string.IsNullOrEmpty(region.hint))
                {
                    // The path is built before hit testing so it follows the region's current
                    // points.
                    region.MakePath();
                    if (region.path.IsVisible(p))
                        hint = region.hint;
                }
            }
            // The tool tip is only set on a change, not on every mouse move. An empty text is set
            // where no region has a hint.
            if (hint != shownHint)
            {
                shownHint = hint;
                toolTip.SetToolTip(this, hint ?? "");
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging)
            {
                dragging = false;
                // Moved once more on release so the event reports the point where the button was
                // let go.
                MoveSetPoint(e.Location);
                if (OnSetPointChanged != null)
                    OnSetPointChanged(this, EventArgs.Empty);
            }
        }

        private RectangleF UpdateLayout()
        {
            // Same 11 pixel size as the default text style.
            using (Font font = new Font(FontFamily.GenericSansSerif, 11f, GraphicsUnit.Pixel))
                VirtualDiagram.Layout(data, ClientRectangle, font);
            return VirtualDiagram.PlotArea;
        }

        /// <summary>
        /// Puts the set point at the mouse position, kept inside the diagram and rounded to 0.1.
        /// </summary>
        private void MoveSetPoint(Point location)
        {
            UpdateLayout();
            PointF p = VirtualDiagram.ToData(location);
            // Clamped first, then rounded to 0.1: with MinX -50, x -52.37 gives -50.0, and x 12.34
            // gives 12.3. Math.Round rounds exact midpoints to even.
            data.SetPoint = new PointF(
                (float)Math.Round(Math.Max(data.MinX, Math.Min(data.MaxX, p.X)), 1),
                (float)Math.Round(Math.Max(data.MinY, Math.Min(data.MaxY, p.Y)), 1));
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // The tool tip is created and owned by this control.
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
