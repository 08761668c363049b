namespace GalreVel
{
    /// <summary>
    /// Why a query on a limit diagram failed (see <see cref="DiagramException"/>).
    /// </summary>
    public enum DiagramQueryResult
    {
        /// <summary>
        /// Carried in DiagramException.Result to tell the kind of failure.
        /// </summary>
        DiagramNotFound,
        DataError,
        FileError,
        RegionNotFound
    }
}
