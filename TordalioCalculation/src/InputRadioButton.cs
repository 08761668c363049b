/*
 * Adds an on/off state to a label, exposed both as State and as a boxed Value; the check button
 * variant differs only in the Type it reports.
 */
namespace Tordalio
{
    public class InputRadioButton : InputLabel
    {
        private     bool    value       = false;


        public      bool    State       { get { return value; } set { this.value = value; } }

        /// <summary>
        /// The setter unboxes, so anything other than a bool throws, null included.
        /// </summary>
        public override object          Value                       { get { return value; } set { this.value = (bool)value;  } }
        public override InputFieldType  Type                        { get { return InputFieldType.RadioButton; } }


        public              InputRadioButton(GlobalOptions options, string nameOrToken, bool localize, bool value, bool enabled)
              : base       (options, nameOrToken, localize, enabled)
        {
            this.value = value;
        }
    }

    public class InputCheckButton : InputRadioButton
    {
        public override InputFieldType  Type
        {
            get { return InputFieldType.CheckButton; }
        }

        public InputCheckButton(GlobalOptions options, string token, bool localize, bool value, bool enabled)
          : base(options, token, localize, value, enabled)
        {
        }
    }
}
