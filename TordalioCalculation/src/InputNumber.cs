/*
 * Holds one numeric input with inclusive limits and, separately, the text of a rejected input.
 * User input goes through SetInput, which parses, checks the limits, and either stores the number
 * or keeps the rejected text. While that text is kept, IsValid is false and ToString shows it.
 * Assigning Value, as the logic does, stores the number and makes the field valid again.
 */
using System;
using System.Globalization;

namespace Tordalio
{
    /// <summary>
    /// Numeric edit (or slider) field with limits; a value typed outside the limits is kept as invalid input.
    /// </summary>
    public class InputNumber : InputField
    {
        private     double  value;
        /// <summary>
        /// Infinite by default, so without SetLimits every number except NaN passes.
        /// </summary>
        private     double  minimum     = double.NegativeInfinity;
        private     double  maximum     = double.PositiveInfinity;
        private     string  autoText    = string.Empty;
        private     string  unit        = string.Empty;
        /// <summary>
        /// Null while the input is valid; otherwise the text the user entered.
        /// </summary>
        private     string  invalidText = null;


        public      double  Minimum                             { get { return minimum; } set { minimum = value; } }
        public      double  Maximum                             { get { return maximum; } set { maximum = value; } }
        public      string  AutoText                            { get { return autoText; } set { autoText = value ?? string.Empty; } }
        public      string  Unit                                { get { return unit; } set { unit = value ?? string.Empty; } }
        public      bool    IsValid                             { get { return invalidText == null; } }
        public      string  InvalidText                         { get { return invalidText; } }
        public override InputFieldType  Type                    { get { return InputFieldType.Number; } }

        /// <summary>
        /// The value; setting it from the logic clears an invalid input.
        /// </summary>
        public override object          Value
        {
            get { return value; }
            set { this.value = Convert.ToDouble(value, CultureInfo.InvariantCulture); invalidText = null; }
        }


        public              InputNumber(GlobalOptions options, double value, bool enabled)
              : base       (options, enabled)
        {
            this.value          = value;
        }

        public              InputNumber(GlobalOptions options, double value, bool enabled, double minimum, double maximum)
              : this       (options, value, enabled)
        {
            SetLimits(minimum, maximum);
        }

        /// <summary>
        /// Neither the stored value nor a kept invalid text is rechecked against the new limits.
        /// </summary>
        public  void                    SetLimits(double minimum, double maximum)
        {
            this.minimum        = minimum;
            this.maximum        = maximum;
        }

        /// <summary>
        /// Takes a user input (number or text); false, and the field invalid, if it is no number or outside the limits.
        /// </summary>
        public  bool                    SetInput(object input)
        {
            double d;
            string text = Convert.ToString(input, CultureInfo.CurrentCulture);
            bool ok;
            // Text is tried in the current culture, then the invariant one. Under a decimal-comma
            // culture "1,5" gives 1.5. Under a decimal-point culture both tries fail, since
            // NumberStyles.Float allows no group separators.
            if (input is string)
                ok = double.TryParse((string)input, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                  || double.TryParse((string)input, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            else
            {
                ok = input is IConvertible;
                d = ok ? Convert.ToDouble(input, CultureInfo.InvariantCulture) : double.NaN;
            }
            // Limits are inclusive: with 0 to 100, 100 is taken and 100.1 is kept as invalid text.
            if (!ok || double.IsNaN(d) || d < minimum || d > maximum)
            {
                invalidText = text ?? string.Empty;
                return false;
            }
            Value = d;
            return true;
        }

        public override string          ToString()
        {
            // While the input is invalid the rejected text is shown, so the edit keeps what the
            // user typed.
            return invalidText ?? value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
