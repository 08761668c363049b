using System.Diagnostics;
using BelraNex;

namespace Tordalio
{
    /// <summary>
    /// Base of all calls into the Tordalio engine: a wrapper fills its Input, Execute calls the engine
    /// through TordalioDLL and sets error from the engine's result.
    /// </summary>
    public abstract class TordalioFunction
    {
        /// <summary>Flags the wrappers add to i_Flags.</summary>
        public enum TordalioDLL_FlagsIn
        {
            FlagIn_AccTypeAuto = 2,     // accessory type is chosen by the engine (no type given)
        }

        /// <summary>The engine all wrappers call; set once at program start.</summary>
        public static ITordalio TordalioDLL { get; set; }

        /// <summary>Result code of the last call (0 = ok, &lt;0 = error, &gt;0 = hint).</summary>
        protected int error;

        public int Error
        {
            get { return error; }
        }

        /// <summary>Calls the engine; with trace the call and its result go to the Tordalio trace.</summary>
        public int Invoke(bool trace = true)
        {
            // Reset first, so a wrapper whose Execute never sets error reports 0.
            error = 0;
            Execute();
            if (trace)
            {
                // Only negative results are traced as warnings. Success and hints (>0) go out at
                // verbose level.
                Logger.TraceTordalio(GetType().Name + " returned " + error, error < 0 ? TraceEventType.Warning : TraceEventType.Verbose);
            }
            return error;
        }

        protected abstract void Execute();
    }
}
