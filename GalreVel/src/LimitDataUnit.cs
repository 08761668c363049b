namespace GalreVel
{
    /// <summary>
    /// Unit of the temperatures (both axes) of a limit diagram.
    /// </summary>
    public enum LimitDataUnit
    {
        /// <summary>
        /// BinaryFormatter stores the numeric value (0, 1), so reordering changes read diagrams.
        /// </summary>
        Celsius,
        Fahrenheit
    }
}
