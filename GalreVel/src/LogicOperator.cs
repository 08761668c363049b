namespace GalreVel
{
    /// <summary>
    /// Operators of a <see cref="Logic"/> expression.
    /// </summary>
    public enum LogicOperator
    {
        AND,
        OR,
        /// <summary>
        /// Numeric values 0, 1 and 2 follow this declaration order.
        /// </summary>
        XOR
    }
}
