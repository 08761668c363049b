using System;

namespace Tordalio
{
    /// <summary>
    /// Compares input values without tripping over the last digits of a double.
    /// </summary>
    public static class CompareHelper
    {
        public const double Tolerance = 1e-9;

        public static bool IsEqual(double a, double b)
        {
            if (a == b)
                return true;
            if (double.IsNaN(a) || double.IsNaN(b) || double.IsInfinity(a) || double.IsInfinity(b))
                return false;
            // The tolerance is absolute up to magnitude 1 and relative beyond it, so at 1000
            // values may differ by 1e-6.
            return Math.Abs(a - b) <= Tolerance * Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b)));
        }
    }
}
