namespace GalreVel
{
    /// <summary>
    /// Operators of a <see cref="Compare"/> expression.
    /// </summary>
    public enum CompareOperator
    {
        /// <summary>
        /// Parsing yields only Less, Equal and Greater. The other three are merged from
        /// two-character operators.
        /// </summary>
        Less,
        LessOrEqual,
        Equal,
        UnEqual,
        GreaterOrEqual,
        Greater
    }
}
