/*
 * Abstract base for the fields of an input row: it holds the shared options and the enabled and
 * visible flags, and each subclass supplies its own Value and Type. The event argument classes
 * carry a changed field with its index and new value, a per-field enable array, or a visibility
 * flag.
 */
using System;

namespace Tordalio
{
    /// <summary>
    /// One field of an input row (label, edit, combobox, radio/check button, button).
    /// </summary>
    public abstract class InputField
    {
        private     GlobalOptions   options;
        private     bool            enabled;
        /// <summary>
        /// Fields start visible; enabled comes from the constructor.
        /// </summary>
        private     bool            visible     = true;


        public      GlobalOptions   Options                             { get { return options; } }
        public      bool            Enabled                             { get { return enabled; } set { enabled = value; } }
        public      bool            Visible                             { get { return visible; } set { visible = value; } }
        public abstract object          Value                           { get; set; }
        public abstract InputFieldType  Type                            { get; }


        protected           InputField(GlobalOptions options, bool enabled)
        {
            this.options        = options;
            this.enabled        = enabled;
        }
    }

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
            // A missing array or an index outside it reads as disabled; index 3 of a three-element
            // array returns false instead of throwing.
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
