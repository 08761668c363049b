namespace GalreVel
{
    /// <summary>
    /// Compares two values or expressions.
    /// </summary>
    public class Compare : ExpressionValue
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
        /// Gets or sets what to compare.
        /// </summary>
        /// <value>
        /// The operator.
        /// </value>
        public CompareOperator Operator { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="Compare"/> class.
        /// </summary>
        /// <param name="op">The op.</param>
        public Compare(CompareOperator op)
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

            // Left is always evaluated before Right. An operator outside the six cases gives 0,
            // which reads as false.
            switch (Operator)
            {
                case CompareOperator.Less:
                    // Compares plain ints: 3 < 5 gives 1, and 5 < 5 gives 0.
                    result = ToInt(Left.Evaluate(pic) < Right.Evaluate(pic));
                    break;
                case CompareOperator.LessOrEqual:
                    result = ToInt(Left.Evaluate(pic) <= Right.Evaluate(pic));
                    break;
                case CompareOperator.Equal:
                    result = ToInt(Left.Evaluate(pic) == Right.Evaluate(pic));
                    break;
                case CompareOperator.UnEqual:
                    result = ToInt(Left.Evaluate(pic) != Right.Evaluate(pic));
                    break;
                case CompareOperator.GreaterOrEqual:
                    result = ToInt(Left.Evaluate(pic) >= Right.Evaluate(pic));
                    break;
                case CompareOperator.Greater:
                    result = ToInt(Left.Evaluate(pic) > Right.Evaluate(pic));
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
            // Null checks run before the recursive calls, so a missing operand gives false instead
            // of NullReferenceException.
            return Left != null && Right != null && Left.Validate() && Right.Validate();
        }

        internal override void Dump()
        {
            if (Left != null) Left.Dump();
            // Every case is empty, so only the operands are dumped.
            switch (Operator)
            {
                case CompareOperator.Less: break;
                case CompareOperator.LessOrEqual: break;
                case CompareOperator.Equal: break;
                case CompareOperator.UnEqual: break;
                case CompareOperator.GreaterOrEqual: break;
                case CompareOperator.Greater: break;
            }
            if (Right != null) Right.Dump();
        }
    }
}
