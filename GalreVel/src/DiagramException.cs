using System;

namespace GalreVel
{
    /// <summary>
    /// Error while loading or querying a limit diagram.
    /// </summary>
    public class DiagramException : Exception
    {
        /// <summary>
        /// Gets the kind of failure.
        /// </summary>
        public DiagramQueryResult Result { get; private set; }

        public DiagramException(DiagramQueryResult result, string message)
            : base(message)
        {
            // Callers can branch on Result instead of parsing the message.
            Result = result;
        }
    }
}
