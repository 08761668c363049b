using System;

namespace Tordalio
{
    public class InputChangeEventArgs : System.EventArgs
    {
        public InputField   field;
        public object       value;
        public int          fieldIndex;


        public InputChangeEventArgs(InputField f, int index, object v)
        {
            field = f;
            fieldIndex = index;
            value = v;
        }
    }

    public class InputEnabledEventArgs : System.EventArgs
    {
        private bool[] enabled;

        public InputEnabledEventArgs(bool[] enabled)
        {
            this.enabled = enabled;
        }

        public bool GetFieldEnable(int field)
        {
            if (enabled == null || field < 0 || field >= enabled.Length) return false;
            return enabled[field];
        }
    }
    
    public class InputVisibleEventArgs : System.EventArgs
    {
        public bool visible;

        public InputVisibleEventArgs(bool visible)
        {
            this.visible = visible;
        }
    }
}
