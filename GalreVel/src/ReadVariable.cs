namespace GalreVel
{
    /// <summary>
    /// Reads a variable or an expression.
    /// </summary>
    public class ReadVariable : ExpressionValue
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadVariable"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public ReadVariable(string name)
        {
            Name = name;
        }
        /// <summary>
        /// Evaluates the specified pic.
        /// </summary>
        /// <param name="pic">The pic.</param>
        /// <returns></returns>
        public override int Evaluate(DynamicPicture pic)
        {
            // Lookup is left entirely to pic, so pic must be non-null. What an unknown name gives
            // is decided there.
            return pic.GetVariableOrExpression(Name);
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Only rejects a null or empty name. Whether the name exists is not checked here.
            return !string.IsNullOrEmpty(Name);
        }

        internal override void Dump()
        {
        }
    }
}
