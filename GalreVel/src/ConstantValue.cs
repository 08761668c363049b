namespace GalreVel
{
    /// <summary>
    /// A simple integer constant.
    /// </summary>
    public class ConstantValue : ExpressionValue
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public int Value { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantValue"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public ConstantValue(int value)
        {
            Value = value;
        }
        /// <summary>
        /// Evaluates the specified pic.
        /// </summary>
        /// <param name="pic">The pic.</param>
        /// <returns></returns>
        public override int Evaluate(DynamicPicture pic)
        {
            return Value;
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // A constant is always valid, whatever its value, including 0 or negative numbers.
            return true;
        }

        internal override void Dump()
        {
        }
    }
}
