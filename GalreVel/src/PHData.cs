using System.Collections.Generic;
using System.Drawing;

namespace GalreVel
{
    /// <summary>
    /// Lines of the pressure-enthalpy chart of CO2 (R744) drawn by <see cref="PHDiagram"/>, computed from <see cref="R744"/>.
    /// Points are (enthalpy, absolute pressure) in kJ/kg and bar, or BTU/lb and psi for IP units.
    /// </summary>
    public class PHData
    {
        /// <summary>
        /// In SI units (bar, kJ/kg). The checks run before ToChart, so the limits are the same with
        /// IP units.
        /// </summary>
        private const double PMax = 165, HMax = 650;
        private readonly bool ip;

        /// <summary>Lines of constant vapour quality inside the two-phase dome, by quality.</summary>
        public Dictionary<float, List<PointF>> SteamVolume { get; } = new Dictionary<float, List<PointF>>();
        /// <summary>Isotherms by temperature (°C or °F).</summary>
        public Dictionary<float, List<PointF>> IsoTherme { get; } = new Dictionary<float, List<PointF>>();
        /// <summary>Lines of constant specific volume by volume (m3/kg or ft3/lb).</summary>
        public Dictionary<float, List<PointF>> IsoChore { get; } = new Dictionary<float, List<PointF>>();
        /// <summary>Isentropes by entropy (kJ/(kg K) or BTU/(lb °F)).</summary>
        public Dictionary<float, List<PointF>> IsenTrope { get; } = new Dictionary<float, List<PointF>>();
        /// <summary>Saturated liquid line, critical point and saturated vapour line.</summary>
        public List<PointF> SteamLine { get; } = new List<PointF>();

        public List<PointF> Ejector3Bar { get; } = new List<PointF>();
        public List<PointF> Ejector6Bar { get; } = new List<PointF>();
        public List<PointF> Ejector9Bar { get; } = new List<PointF>();
        public List<PointF> Ejector12Bar { get; } = new List<PointF>();
        /// <summary>Text boxes of the ejector areas: X, Y = left and upper chart values, Width and Height in chart units.</summary>
        public RectangleF Ejector3BarTextPosition { get; private set; }
        public RectangleF Ejector6BarTextPosition { get; private set; }
        public RectangleF Ejector9BarTextPosition { get; private set; }
        public RectangleF Ejector12BarTextPosition { get; private set; }

        public PHData(bool ipUnits, bool showEjectorLimits)
        {
            ip = ipUnits;
            AddSaturationLines();

            // Keys stay in the shown unit; curves take kelvin: 80 °F gives (80 - 32) / 1.8 +
            // 273.15 = 299.82 K.
            float[] temperatures = ip ? new float[] { -40, 0, 40, 80, 120, 160, 200, 240, 280 } : new float[] { -40, -20, 0, 20, 40, 60, 80, 100, 120, 140 };
            foreach (float t in temperatures)
                IsoTherme[t] = Isotherm(ip ? (t - 32) / 1.8 + 273.15 : t + 273.15);

            float[] volumes = ip ? new float[] { 0.05f, 0.1f, 0.2f, 0.5f, 1f, 2f } : new float[] { 0.003f, 0.005f, 0.01f, 0.02f, 0.05f, 0.1f };
            foreach (float v in volumes)
                IsoChore[v] = Isochore(ip ? v / 16.0185 : v);

            float[] entropies = ip ? new float[] { 0.35f, 0.4f, 0.45f, 0.5f, 0.55f } : new float[] { 1.4f, 1.6f, 1.8f, 2.0f, 2.2f, 2.4f };
            foreach (float s in entropies)
                IsenTrope[s] = Isentrope(ip ? s * 4.1868 : s);

            if (showEjectorLimits)
                AddEjectorLimits();
        }

        private PointF ToChart(double h, double p)
        {
            // 2.326 kJ/kg per BTU/lb and 14.5038 psi per bar: 400 kJ/kg gives 171.97 BTU/lb, and
            // 35 bar gives 507.6 psi.
            return ip ? new PointF((float)(h / 2.326), (float)(p * 14.5038)) : new PointF((float)h, (float)p);
        }

        private void AddSaturationLines()
        {
            List<PointF> vapour = new List<PointF>();
            // Qualities 0.1 to 0.9. i / 10f gives the same float as the literal 0.1f etc., so the
            // keys can be looked up by literals.
            for (int i = 1; i <= 9; i++)
                SteamVolume[i / 10f] = new List<PointF>();
            foreach (double t in R744.DomeTemperatures())
            {
                double p, rhoL, rhoV;
                R744.Saturation(t, out p, out rhoL, out rhoV);
                double hl = R744.Enthalpy(rhoL, t), hv = R744.Enthalpy(rhoV, t);
                SteamLine.Add(ToChart(hl, p));
                // Vapour points are put in front so that, after the critical point, the line runs
                // back down in pressure as one continuous curve.
                vapour.Insert(0, ToChart(hv, p));
                foreach (KeyValuePair<float, List<PointF>> line in SteamVolume)
                    line.Value.Add(ToChart(hl + line.Key * (hv - hl), p));
            }
            PointF critical = ToChart(R744.Enthalpy(R744.RhoC, R744.Tc), R744.Pressure(R744.RhoC, R744.Tc));
            // Every quality line closes at the critical point, where liquid and vapour meet.
            foreach (List<PointF> line in SteamVolume.Values)
                line.Add(critical);
            SteamLine.Add(critical);
            SteamLine.AddRange(vapour);
        }

        /// <summary>
        /// Isotherm from low to high pressure, with the two saturation points at the same pressure below the critical temperature.
        /// </summary>
        private List<PointF> Isotherm(double t)
        {
            List<PointF> result = new List<PointF>();
            double ps = 0, rhoL = 0, rhoV = 0;
            bool subcritical = R744.IsSubcritical(t), split = false;
            if (subcritical)
                R744.Saturation(t, out ps, out rhoL, out rhoV);
            // 1 to 165 bar in 1 bar steps, SI.
            for (double p = 1; p <= PMax; p++)
            {
                // On first passing ps the horizontal dome segment is added. The vapour point comes
                // first because enthalpy falls from vapour to liquid as pressure rises.
                if (subcritical && !split && p > ps)
                {
                    result.Add(ToChart(R744.Enthalpy(rhoV, t), ps));
                    result.Add(ToChart(R744.Enthalpy(rhoL, t), ps));
                    split = true;
                }
                // Whole pressures within 0.5 bar of ps are skipped. With ps 34.7, p 35 is dropped.
                if (subcritical && System.Math.Abs(p - ps) < 0.5)
                    continue;
                result.Add(ToChart(R744.Enthalpy(R744.Density(t, p, ps, rhoL, rhoV), t), p));
            }
            return result;
        }

        private List<PointF> Isochore(double v)
        {
            List<PointF> result = new List<PointF>();
            double rho = 1 / v;
            for (double t = R744.TTriple; t < 700; t += 4)
            {
                if (!R744.IsUsable(t))
                    continue;
                double p, h, s, ps, rhoL, rhoV;
                R744.State(rho, t, out p, out h, out s);
                if (R744.IsSubcritical(t))
                {
                    R744.Saturation(t, out ps, out rhoL, out rhoV);
                    // Inside the dome the single-phase state is replaced by the mix at ps, quality
                    // by volume: x = (v - 1/rhoL) / (1/rhoV - 1/rhoL).
                    if (rho > rhoV && rho < rhoL)
                    {
                        double x = (v - 1 / rhoL) / (1 / rhoV - 1 / rhoL), hl = R744.Enthalpy(rhoL, t);
                        h = hl + x * (R744.Enthalpy(rhoV, t) - hl);
                        p = ps;
                    }
                }
                result.Add(ToChart(h, p));
                // The point past the limit is still added so the line reaches the chart edge; then
                // the line stops.
                if (p > PMax || h > HMax)
                    break;
            }
            return result;
        }

        private List<PointF> Isentrope(double s)
        {
            List<PointF> result = new List<PointF>();
            for (double t = R744.TTriple; t < 900; t += 3)
            {
                if (!R744.IsUsable(t))
                    continue;
                double rho, p, h, sl, sv, ps, rhoL, rhoV;
                if (R744.IsSubcritical(t))
                {
                    R744.Saturation(t, out ps, out rhoL, out rhoV);
                    sl = R744.Entropy(rhoL, t);
                    sv = R744.Entropy(rhoV, t);
                    // Inside the dome, quality by entropy: (s - sl) / (sv - sl), at pressure ps.
                    if (s >= sl && s <= sv)
                    {
                        double hl = R744.Enthalpy(rhoL, t);
                        result.Add(ToChart(hl + (s - sl) / (sv - sl) * (R744.Enthalpy(rhoV, t) - hl), ps));
                        continue;
                    }
                    // The density is bounded to the vapour side (up to rhoV) or the liquid side
                    // (from rhoL), matching which side of the dome s lies on.
                    rho = s > sv ? R744.DensityFromEntropy(t, s, 1e-6, rhoV) : R744.DensityFromEntropy(t, s, rhoL, R744.RhoMax);
                }
                else
                {
                    rho = R744.DensityFromEntropy(t, s, 1e-6, R744.RhoMax);
                }
                // sl only takes the entropy output here; its value is not used afterwards.
                R744.State(rho, t, out p, out h, out sl);
                result.Add(ToChart(h, p));
                if (p > PMax || h > HMax)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Areas of motive (gas cooler outlet) states at which an ejector reaches a pressure lift of 3, 6, 9 or 12 bar:
        /// with the receiver at 35 bar, a lift of about a sixth of the motive-to-receiver pressure difference (rule of thumb);
        /// enthalpies from saturated liquid at 0 °C (200 kJ/kg) to the critical enthalpy.
        /// </summary>
        private void AddEjectorLimits()
        {
            List<PointF>[] areas = { Ejector3Bar, Ejector6Bar, Ejector9Bar, Ejector12Bar };
            RectangleF[] texts = new RectangleF[areas.Length];
            double hLeft = 200, hRight = R744.Enthalpy(R744.RhoC, R744.Tc), width = hRight - hLeft;
            for (int i = 0; i < areas.Length; i++)
            {
                // The bands stack: lift 3 covers 35 to 53 bar, 6 covers 53 to 71, 9 covers 71 to
                // 89, and 12 covers 89 to 107. pHigh - 35 = 6 * lift.
                double lift = 3 * (i + 1), pLow = 35 + 6 * (lift - 3), pHigh = 35 + 6 * lift;
                areas[i].Add(ToChart(hLeft, pLow));
                areas[i].Add(ToChart(hRight, pLow));
                areas[i].Add(ToChart(hRight, pHigh));
                areas[i].Add(ToChart(hLeft, pHigh));
                // The text box is inset 5 % of the enthalpy width and 15 % of the pressure band
                // from each side.
                PointF topLeft = ToChart(hLeft + 0.05 * width, pHigh - 0.15 * (pHigh - pLow));
                PointF bottomRight = ToChart(hRight - 0.05 * width, pLow + 0.15 * (pHigh - pLow));
                // Chart Y grows upward with pressure, so the height is top minus bottom, which is
                // positive.
                texts[i] = new RectangleF(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, topLeft.Y - bottomRight.Y);
            }
            Ejector3BarTextPosition = texts[0];
            Ejector6BarTextPosition = texts[1];
            Ejector9BarTextPosition = texts[2];
            Ejector12BarTextPosition = texts[3];
        }
    }
}
