/*
 * Event arguments telling which kind of logic change happened and whether a limit setpoint
 * changed; both are set once in the constructor and can only be read afterwards.
 */
using System;

namespace Tordalio
{
    public class LogicChangeData : EventArgs
    {
        private LogicChangeType type;
        private bool limitSetpointChanged;

        public bool LimitSetpointChanged
        {
            get { return limitSetpointChanged; }
        }

        public LogicChangeType Type
        {
            get
            {
                return this.type;
            }
        }

        public LogicChangeData(LogicChangeType type, bool lspc)
        {
            this.type = type;
            this.limitSetpointChanged = lspc;
        }
    }
}
