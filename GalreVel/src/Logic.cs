namespace GalreVel
{
    /// <summary>
    /// A logical operation on two values or expressions.
    /// </summary>
    public class Logic : ExpressionValue
    {
        /// <summary>
        /// Gets or sets the left value.
        /// </summary>
        /// <value>
        /// The left.
        /// </value>
        public ExpressionValue Left { get; set; }
        /// <summary>
        /// Gets or sets the right value.
        /// </summary>
        /// <value>
        /// The right.
        /// </value>
        public ExpressionValue Right { get; set; }
        /// <summary>
        /// Gets or sets the logical operation.
        /// </summary>
        /// <value>
        /// The operator.
        /// </value>
        public LogicOperator Operator { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="Logic"/> class.
        /// </summary>
        /// <param name="op">The op.</param>
        public Logic(LogicOperator op)
        {
            Operator = op;
        }
        /// <summary>
        /// Evaluates the specified pic.
        /// </summary>
        /// <param name="pic">The pic.</param>
        /// <returns></returns>
        public override int Evaluate(DynamicPicture pic)
        {
            int result = 0;

            // An operator outside the three cases gives 0.
            switch (Operator)
            {
                case LogicOperator.AND:
                    // The && operator short-circuits: when Left evaluates to 0, Right is never
                    // evaluated.
                    result = ToInt(ToBool(Left.Evaluate(pic)) && ToBool(Right.Evaluate(pic)));
                    break;
                case LogicOperator.OR:
                    // The || operator short-circuits: when Left is nonzero, Right is never
                    // evaluated.
                    result = ToInt(ToBool(Left.Evaluate(pic)) || ToBool(Right.Evaluate(pic)));
                    break;
                case LogicOperator.XOR:
                    // XOR always evaluates both sides: 3 XOR 0 gives 1, and 3 XOR 4 gives 0.
                    result = ToInt(ToBool(Left.Evaluate(pic)) ^ ToBool(Right.Evaluate(pic)));
                    break;
            }

            return result;
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Null checks run before the recursive calls, so a missing operand gives false rather
            // than throwing.
            return Left != null && Right != null && Left.Validate() && Right.Validate();
        }

        internal override void Dump()
        {
            if (Left != null) Left.Dump();
            switch (Operator)
            {
                case LogicOperator.AND: break;
                case LogicOperator.OR: break;
                case LogicOperator.XOR: break;
            }
            if (Right != null) Right.Dump();
        }
    }
}
