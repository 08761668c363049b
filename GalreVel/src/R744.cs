using System;
using System.Collections.Generic;

namespace GalreVel
{
    /// <summary>
    /// Properties of carbon dioxide (R744) for the p-h and T-h charts, from published equations:
    /// the residual part of the short technical equation of state of Span and Wagner (Int. J. Thermophys. 24 (2003) 111),
    /// the ideal-gas part and the vapour-pressure and saturated-density equations of Span and Wagner
    /// (J. Phys. Chem. Ref. Data 25 (1996) 1509). Enthalpy and entropy follow the IIR reference
    /// (200 kJ/kg and 1 kJ/(kg K) for saturated liquid at 0 °C). Units: K, kg/m3, bar, kJ/kg, kJ/(kg K).
    /// </summary>
    internal static class R744
    {
        public const double Tc = 304.1282, RhoC = 467.6, Pc = 73.773, TTriple = 216.592, RhoMax = 1600;
        /// <summary>
        /// Specific gas constant in kJ/(kg K); rho * R * t then comes out in kPa, hence the
        /// division by 100 for bar in State.
        /// </summary>
        private const double R = 0.1889241;

        private static readonly double[] N = { 0.89875108, -2.1281985, -0.06819032, 0.076355306, 0.00022053253, 0.41541823,
            0.71335657, 0.00030354234, -0.36643143, -0.0014407781, -0.089166707, -0.023699887 };
        private static readonly double[] T = { 0.25, 1.25, 1.5, 0.25, 0.875, 2.375, 2.0, 2.125, 3.5, 6.5, 4.75, 12.5 };
        private static readonly int[] D = { 1, 1, 1, 3, 7, 1, 2, 5, 1, 1, 4, 2 };
        private static readonly int[] L = { 0, 0, 0, 0, 0, 1, 1, 1, 2, 2, 2, 3 };
        private static readonly double[] A = { 1.99427042, 0.62105248, 0.41195293, 1.04028922, 0.08327678 };
        private static readonly double[] Theta = { 3.15163, 6.11190, 6.77708, 11.32384, 27.08792 };

        /// <summary>
        /// Offsets that put enthalpy and entropy on the reference of 200 kJ/kg and 1 kJ/(kg K) for
        /// saturated liquid at 0 °C.
        /// </summary>
        private static readonly double H0, S0;

        static R744()
        {
            double p, rhoL, rhoV, h, s;
            // State runs while H0 and S0 are still zero, so h and s here are the raw values the
            // offsets are taken from.
            Saturation(273.15, out p, out rhoL, out rhoV);
            State(rhoL, 273.15, out p, out h, out s);
            H0 = 200 - h;
            S0 = 1 - s;
        }

        /// <summary>
        /// Pressure, enthalpy and entropy at density rho and temperature t.
        /// </summary>
        public static void State(double rho, double t, out double p, out double h, out double s)
        {
            // rho must be positive: delta goes into Math.Log and a division below.
            double delta = rho / RhoC, tau = Tc / t;
            double ar = 0, arDelta = 0, arTau = 0;
            for (int i = 0; i < N.Length; i++)
            {
                // Terms with L = 0 have no exponential factor; dl = 0 makes Math.Exp(-dl) equal 1.
                double dl = L[i] == 0 ? 0 : Math.Pow(delta, L[i]);
                double term = N[i] * Math.Pow(tau, T[i]) * Math.Pow(delta, D[i]) * Math.Exp(-dl);
                ar += term;
                // The delta derivative of N tau^T delta^D exp(-delta^L) is the term times (D - L
                // delta^L) / delta.
                arDelta += term * (D[i] - L[i] * dl) / delta;
                arTau += term * T[i] / tau;
            }
            double a0 = Math.Log(delta) + 2.5 * Math.Log(tau), a0Tau = 2.5 / tau;
            for (int i = 0; i < A.Length; i++)
            {
                double e = Math.Exp(-Theta[i] * tau);
                a0 += A[i] * Math.Log(1 - e);
                a0Tau += A[i] * Theta[i] * e / (1 - e);
            }
            p = rho * R * t * (1 + delta * arDelta) / 100;
            h = R * t * (1 + tau * (a0Tau + arTau) + delta * arDelta) + H0;
            s = R * (tau * (a0Tau + arTau) - a0 - ar) + S0;
        }

        public static double Pressure(double rho, double t)
        {
            double p, h, s;
            State(rho, t, out p, out h, out s);
            return p;
        }

        public static double Entropy(double rho, double t)
        {
            double p, h, s;
            State(rho, t, out p, out h, out s);
            return s;
        }

        public static double Enthalpy(double rho, double t)
        {
            double p, h, s;
            State(rho, t, out p, out h, out s);
            return h;
        }

        /// <summary>
        /// Whether saturation and phase-split density searches work at t (below, but not too close to, the critical point).
        /// Temperatures just around the critical one are left out of the chart lines.
        /// </summary>
        public static bool IsSubcritical(double t)
        {
            // The 0.6 K margin keeps the saturation searches away from the critical point, where
            // liquid and vapour densities merge.
            return t < Tc - 0.6;
        }

        public static bool IsUsable(double t)
        {
            // Temperatures from Tc - 0.6 to Tc + 0.3 are not usable at all; isobar points there
            // are skipped.
            return IsSubcritical(t) || t > Tc + 0.3;
        }

        /// <summary>
        /// Saturation pressure at t (vapour-pressure equation).
        /// </summary>
        public static double SaturationPressure(double t)
        {
            // Only for t up to Tc: above it x is negative and Math.Pow(x, 1.5) gives NaN.
            double x = 1 - t / Tc;
            return Pc * Math.Exp(Tc / t * (-7.0602087 * x + 1.9391218 * Math.Pow(x, 1.5) - 1.6463597 * x * x - 3.2995634 * Math.Pow(x, 4)));
        }

        /// <summary>
        /// Saturation pressure and the liquid and vapour densities at it (searched near the saturated-density equations).
        /// </summary>
        public static void Saturation(double t, out double p, out double rhoL, out double rhoV)
        {
            double x = 1 - t / Tc, ps = SaturationPressure(t);
            double guessL = RhoC * Math.Exp(1.9245108 * Math.Pow(x, 0.34) - 0.62385555 * Math.Pow(x, 0.5) - 0.32731127 * Math.Pow(x, 10.0 / 6) + 0.39245142 * Math.Pow(x, 11.0 / 6));
            double guessV = RhoC * Math.Exp(-1.7074879 * Math.Pow(x, 0.34) - 0.82274670 * Math.Pow(x, 0.5) - 4.6008549 * x - 10.111178 * Math.Pow(x, 7.0 / 3) - 29.742252 * Math.Pow(x, 14.0 / 3));
            p = ps;
            // The liquid root is searched from 3% below its estimate upward and the vapour root
            // from near zero to 3% above its estimate, so each bracket holds one phase's branch.
            rhoL = Bisect(rho => Pressure(rho, t) - ps, guessL * 0.97, RhoMax);
            rhoV = Bisect(rho => Pressure(rho, t) - ps, 1e-6, guessV * 1.03);
        }

        /// <summary>
        /// Saturation temperature at pressure p (below the critical pressure).
        /// </summary>
        public static double SaturationTemperature(double p)
        {
            // SaturationPressure rises with t, as Bisect needs; for p at or above the pressure at
            // Tc - 0.6 the result sits at that upper bound.
            return Bisect(t => SaturationPressure(t) - p, TTriple, Tc - 0.6);
        }

        /// <summary>
        /// Density of the stable phase at temperature t and pressure p.
        /// </summary>
        public static double Density(double t, double p)
        {
            double ps = 0, rhoL = 0, rhoV = 0;
            if (IsSubcritical(t))
                Saturation(t, out ps, out rhoL, out rhoV);
            return Density(t, p, ps, rhoL, rhoV);
        }

        /// <summary>
        /// Density of the stable phase at temperature t and pressure p, given the saturation state at t (if subcritical).
        /// </summary>
        public static double Density(double t, double p, double ps, double rhoL, double rhoV)
        {
            if (!IsSubcritical(t))
                return Bisect(rho => Pressure(rho, t) - p, 1e-6, RhoMax);
            // Below the saturation pressure the stable phase is vapour, so the search stays under
            // rhoV; otherwise it stays above rhoL.
            return p < ps ? Bisect(rho => Pressure(rho, t) - p, 1e-6, rhoV) : Bisect(rho => Pressure(rho, t) - p, rhoL, RhoMax);
        }

        /// <summary>
        /// Density of the single-phase state with entropy s at temperature t, between the given limits.
        /// </summary>
        public static double DensityFromEntropy(double t, double s, double rhoMin, double rhoMax)
        {
            // Entropy falls as density rises at fixed t, so s - Entropy increases, as Bisect
            // needs.
            return Bisect(rho => s - Entropy(rho, t), rhoMin, rhoMax);
        }

        /// <summary>
        /// Root of an increasing function between lo and hi.
        /// </summary>
        private static double Bisect(Func<double, double> f, double lo, double hi)
        {
            // Assumes f(lo) < 0 <= f(hi); without a sign change the result drifts to one bound. 48
            // halvings shrink a 1600 kg/m3 bracket below 1e-11.
            for (int i = 0; i < 48; i++)
            {
                double mid = (lo + hi) / 2;
                if (f(mid) < 0)
                    lo = mid;
                else
                    hi = mid;
            }
            return (lo + hi) / 2;
        }

        /// <summary>
        /// Temperatures from the triple point to just below the critical point, closer together near the top.
        /// </summary>
        public static List<double> DomeTemperatures()
        {
            List<double> result = new List<double>();
            double top = Tc - 0.7;
            for (int i = 0; i <= 40; i++)
                result.Add(top - (top - TTriple) * Math.Pow(1 - i / 40.0, 2));
            return result;
        }
    }
}
