namespace GalreVel
{
    /// <summary>
    /// A close bracket token.
    /// </summary>
    public class CloseBracket : ExpressionValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloseBracket"/> class.
        /// </summary>
        public CloseBracket()
        {
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Always false, so any tree still holding a bracket fails validation.
            return false;
        }

        internal override void Dump()
        {
        }
    }
}
