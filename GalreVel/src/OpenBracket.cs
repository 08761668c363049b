namespace GalreVel
{
    /// <summary>
    /// An open bracket token
    /// </summary>
    public class OpenBracket : ExpressionValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenBracket"/> class.
        /// </summary>
        public OpenBracket()
        {
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            return false;
        }

        internal override void Dump()
        {
        }
    }
}
