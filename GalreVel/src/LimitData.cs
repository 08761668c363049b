using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalreVel
{
    /// <summary>
    /// The data of a limit (operating envelope) diagram, stored with BinaryFormatter in a .diagram file:
    /// axis ranges, regions, hints and the set point. x is the evaporating, y the condensing temperature.
    /// </summary>
    [Serializable]
    public class LimitData
    {
        /// <summary>
        /// BinaryFormatter stores field names, so renaming these fields stops existing .diagram
        /// files from loading.
        /// </summary>
        public List<RegionData> regions = new List<RegionData>();
        public List<HintData> hints = new List<HintData>();

        public LimitDataUnit DataUnit { get; set; }
        public float MinX { get; set; } = -50;
        public float MaxX { get; set; } = 20;
        public float MinY { get; set; } = 0;
        public float MaxY { get; set; } = 70;
        public string TitleX { get; set; } = "to";
        public string TitleY { get; set; } = "tc";
        /// <summary>Fill style of the diagram area outside the regions.</summary>
        public int DiagramFillStyle { get; set; }
        public PointF SetPoint { get; set; }

        /// <summary>
        /// PointF is a struct, so SetPoint is replaced as a whole; SetPoint.X cannot be assigned
        /// through the property.
        /// </summary>
        public float SetPointX
        {
            get { return SetPoint.X; }
            set { SetPoint = new PointF(value, SetPoint.Y); }
        }

        public float SetPointY
        {
            get { return SetPoint.Y; }
            set { SetPoint = new PointF(SetPoint.X, value); }
        }

        /// <summary>
        /// Gets the colour of the diagram area (white without settings).
        /// </summary>
        public Color GetDiagramFillColor(LimitDiagramSettings settings)
        {
            return settings == null ? Color.White : settings.Style.GetFillColor(DiagramFillStyle, Color.White);
        }

        /// <summary>
        /// Creates one legend entry for each fill/line style pair of the closed regions, in drawing order.
        /// </summary>
        public List<LimitDataLegend> CreateLegendInfo(LimitDiagramSettings settings, int width, int height)
        {
            // Without settings an empty style is used, so every legend entry draws with the
            // undefined defaults.
            LimitDiagramStyle style = settings != null ? settings.Style : new LimitDiagramStyle();
            List<LimitDataLegend> result = new List<LimitDataLegend>();
            foreach (RegionData region in regions)
            {
                // Open regions get no entry. Regions sharing a fill/line pair share the entry of
                // the first such region.
                if (!region.IsClosed || result.Exists(l => l.FillStyleId == region.fillStyle && l.LineStyleId == region.lineStyle))
                    continue;
                result.Add(new LimitDataLegend
                {
                    FillStyleId = region.fillStyle,
                    LineStyleId = region.lineStyle,
                    Image = style.DrawLegend(GetDiagramFillColor(settings), region.fillStyle, region.lineStyle, width, height)
                });
            }
            return result;
        }
    }
}
