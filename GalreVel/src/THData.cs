using System.Collections.Generic;
using System.Drawing;

namespace GalreVel
{
    /// <summary>
    /// Lines of the temperature-enthalpy chart of CO2 (R744) drawn by <see cref="THDiagram"/>, computed from <see cref="R744"/>.
    /// Points are (enthalpy, temperature) in kJ/kg and °C, or BTU/lb and °F for IP units. Each call returns new arrays.
    /// </summary>
    public static class THData
    {
        /// <summary>
        /// Shown range: X = lowest enthalpy, Y = lowest temperature, Width and Height the spans.
        /// </summary>
        public static RectangleF GetDiagramRange(bool ipUnits)
        {
            // RectangleF.Top is Y, so Top is the lowest temperature and Bottom the highest: SI
            // spans 100 to 600 kJ/kg and -20 to 160 °C.
            return ipUnits ? new RectangleF(40, 0, 220, 320) : new RectangleF(100, -20, 500, 180);
        }

        private static PointF ToChart(bool ipUnits, double h, double t)
        {
            double celsius = t - 273.15;
            // 1 BTU/lb is 2.326 kJ/kg.
            return ipUnits ? new PointF((float)(h / 2.326), (float)(celsius * 1.8 + 32)) : new PointF((float)h, (float)celsius);
        }

        /// <summary>
        /// Saturated liquid line, critical point and saturated vapour line.
        /// </summary>
        public static PointF[] GetSteamLine(bool ipUnits)
        {
            List<PointF> liquid = new List<PointF>(), vapour = new List<PointF>();
            foreach (double t in R744.DomeTemperatures())
            {
                double p, rhoL, rhoV;
                R744.Saturation(t, out p, out rhoL, out rhoV);
                liquid.Add(ToChart(ipUnits, R744.Enthalpy(rhoL, t), t));
                // Inserting at the front orders the vapour branch from the critical end down, so
                // liquid, critical point and vapour form one path.
                vapour.Insert(0, ToChart(ipUnits, R744.Enthalpy(rhoV, t), t));
            }
            liquid.Add(ToChart(ipUnits, R744.Enthalpy(R744.RhoC, R744.Tc), R744.Tc));
            liquid.AddRange(vapour);
            return liquid.ToArray();
        }

        /// <summary>
        /// Isobars by pressure (bar or psi), with rising enthalpy, each reaching past the right end of the range.
        /// </summary>
        public static Dictionary<float, PointF[]> GetIsoBare(bool ipUnits)
        {
            RectangleF range = GetDiagramRange(ipUnits);
            // Isobars run until enthalpy passes 10% beyond the right edge, in kJ/kg: 650 for SI,
            // 282 BTU/lb times 2.326 for IP.
            double hEnd = (range.Right + 0.1 * range.Width) * (ipUnits ? 2.326 : 1);
            // Starts 10 K below the lowest shown temperature, e.g. -20 °C gives 243.15 K, so lines
            // enter from below the frame.
            double tStart = (ipUnits ? (range.Top - 32) / 1.8 : range.Top) + 273.15 - 10;
            float[] pressures = ipUnits ? new float[] { 400, 600, 800, 1000, 1200, 1500, 1800 } : new float[] { 30, 40, 50, 60, 80, 100, 120 };
            Dictionary<float, PointF[]> result = new Dictionary<float, PointF[]>();
            foreach (float key in pressures)
            {
                double p = ipUnits ? key / 14.5038 : key;
                // tSat = 0 marks an isobar with no plateau, used at and above the pressure at Tc -
                // 0.6.
                double tSat = p < R744.SaturationPressure(R744.Tc - 0.6) ? R744.SaturationTemperature(p) : 0;
                List<PointF> points = new List<PointF>();
                double h = 0;
                for (double t = tStart; h < hEnd; t += 1)
                {
                    if (tSat > 0 && t > tSat)
                    {
                        double ps, rhoL, rhoV;
                        R744.Saturation(tSat, out ps, out rhoL, out rhoV);
                        double hl = R744.Enthalpy(rhoL, tSat), hv = R744.Enthalpy(rhoV, tSat);
                        // Five points at constant tSat across the two-phase plateau, from liquid
                        // to vapour enthalpy.
                        for (int i = 0; i <= 4; i++)
                            points.Add(ToChart(ipUnits, hl + i / 4.0 * (hv - hl), tSat));
                        // Cleared so the plateau is added only once.
                        tSat = 0;
                    }
                    if (!R744.IsUsable(t) || System.Math.Abs(t - tSat) < 0.3)
                        continue;
                    h = R744.Enthalpy(R744.Density(t, p), t);
                    points.Add(ToChart(ipUnits, h, t));
                }
                result[key] = points.ToArray();
            }
            return result;
        }
    }
}
