using System;

namespace GalreVel
{
    /// <summary>
    /// A single value within an expression (or a special token)
    /// </summary>
    public class ExpressionValue
    {
        /// <summary>
        /// Evaluates the specified pic.
        /// </summary>
        /// <param name="pic">The pic.</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public virtual int Evaluate(DynamicPicture pic)
        {
            throw new System.NotSupportedException("This token cannot be evaluated.");
        }
        /// <summary>
        /// Validates the data within this instance.
        /// </summary>
        /// <returns></returns>
        public virtual bool Validate()
        {
            // False by default, so a node type that does not override Validate can never pass
            // validation.
            return false;
        }
        /// <summary>
        /// Converts an integer to a boolean.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected bool ToBool(int value)
        {
            // Any nonzero value is true, for example -3 gives true.
            return value != 0;
        }
        /// <summary>
        /// Converts an integer to an inverted boolean.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected bool ToInvertedBool(int value)
        {
            // Only 0 gives true, so 5 gives false.
            return value == 0;
        }
        /// <summary>
        /// Converts a boolean to integer.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns></returns>
        protected int ToInt(bool value)
        {
            // Always 1 or 0, which keeps boolean results usable as ordinary ints.
            return (value ? 1 : 0);
        }

        internal virtual void Dump()
        {
        }
    }
}
