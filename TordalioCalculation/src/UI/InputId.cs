namespace Tordalio.UI
{
    /// <summary>
    /// Element ids of the input rows built by the UiInputField classes (TORNEVAN).
    /// </summary>
    public enum InputId
    {
        /// <summary>
        /// The values are explicit and not contiguous, so a new member needs a value of its own.
        /// </summary>
        TornevanApplication = 2,
        TornevanCompressorCount = 3,
        CAPACITY = 5,
        TORNEVAN_SPEED_MODE = 7,
        TORNEVAN_COMPRESSOR_HEADER = 9,
        TORNEVAN_COMPRESSOR_FREQUENCY = 10,
        TORNEVAN_COMPRESSOR_TYPE = 11,
        TORNEVAN_NO_OF_OPPOINTS = 12,
        TORNEVAN_OILCOOLER_TYPE = 52,
    }
}
