namespace GalreVel
{
    /// <summary>
    /// Inverts a value.
    /// </summary>
    public class Negate : ExpressionValue
    {
        /// <summary>
        /// Gets or sets the right value.
        /// </summary>
        /// <value>
        /// The right.
        /// </value>
        public ExpressionValue Right { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="Negate"/> class.
        /// </summary>
        public Negate()
        {
        }
        /// <summary>
        /// Evaluates the specified pic.
        /// </summary>
        /// <param name="pic">The pic.</param>
        /// <returns></returns>
        public override int Evaluate(DynamicPicture pic)
        {
            // 0 gives 1 and any nonzero value gives 0, so 7 gives 0. This is not arithmetic
            // negation.
            return ToInt(ToInvertedBool(Right.Evaluate(pic)));
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // A missing operand fails validation instead of throwing.
            return Right != null && Right.Validate();
        }

        internal override void Dump()
        {
            if (Right != null) Right.Dump();
        }
    }
}
