namespace GalreVel
{
    /// <summary>
    /// Arithmetic expression.
    /// </summary>
    public class Arithmetic : ExpressionValue
    {
        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>
        /// The left.
        /// </value>
        public ExpressionValue Left { get; set; }
        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        /// <value>
        /// The right.
        /// </value>
        public ExpressionValue Right { get; set; }
        /// <summary>
        /// Gets or sets the operator.
        /// </summary>
        /// <value>
        /// The operator.
        /// </value>
        public ArithmeticOperator Operator { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="Arithmetic"/> class.
        /// </summary>
        /// <param name="op">The op.</param>
        public Arithmetic(ArithmeticOperator op)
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

            // Left is always evaluated before Right. An operator outside the five cases leaves the
            // result at 0.
            switch (Operator)
            {
                case ArithmeticOperator.Add:
                    result = Left.Evaluate(pic) + Right.Evaluate(pic);
                    break;
                case ArithmeticOperator.Sub:
                    result = Left.Evaluate(pic) - Right.Evaluate(pic);
                    break;
                case ArithmeticOperator.Mul:
                    result = Left.Evaluate(pic) * Right.Evaluate(pic);
                    break;
                // Integer division truncates toward zero, so -7 / 2 gives -3. A right value of 0
                // throws DivideByZeroException.
                case ArithmeticOperator.Div:
                    result = Left.Evaluate(pic) / Right.Evaluate(pic);
                    break;
                // The sign follows the left operand, so -7 % 3 gives -1 and 7 % -3 gives 1. A
                // right value of 0 throws.
                case ArithmeticOperator.Mod:
                    result = Left.Evaluate(pic) % Right.Evaluate(pic);
                    break;
                default:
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
            // Null checks come before the recursive calls, so a partly built node returns false
            // instead of throwing.
            return Left != null && Right != null && Left.Validate() && Right.Validate();
        }
        /// <summary>
        /// Dumps this instance.
        /// </summary>
        internal override void Dump()
        {
            if (Left != null) Left.Dump();
            // Every case is empty, so only the operands are dumped.
            switch (Operator)
            {
                case ArithmeticOperator.Add: break;
                case ArithmeticOperator.Sub: break;
                case ArithmeticOperator.Mul: break;
                case ArithmeticOperator.Div: break;
                case ArithmeticOperator.Mod: break;
            }
            if (Right != null) Right.Dump();
        }
    }
}
