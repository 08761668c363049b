namespace GalreVel
{
    /// <summary>
    /// Operators of an <see cref="Arithmetic"/> expression.
    /// </summary>
    public enum ArithmeticOperator
    {
        /// <summary>
        /// Implicit values follow declaration order, Add = 0 through Mod = 4.
        /// </summary>
        Add,
        Sub,
        Mul,
        Div,
        Mod
    }
}
