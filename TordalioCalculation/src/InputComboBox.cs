/*
 * A selection field built from ComboBoxElement entries, each pairing a display text or
 * translatable token with the value it stands for. InputComboBox keeps the element array, the
 * selected index and the current value. Assigning Elements or SelectedIndex, or calling
 * UpdateComboBox, raises ChangedEvent with the array and index, while assigning Value only looks
 * up the matching index and raises nothing.
 */
namespace Tordalio
{
    public class ComboBoxElement
    {
        public  bool            localize        = false;
        public  string          nameOrToken     = null;
        public  object          value           = null;
        public  GlobalOptions   options         = null;


        public              ComboBoxElement(GlobalOptions options, string nameOrToken, bool localize, object value)
        {
            this.options        = options;
            this.nameOrToken    = nameOrToken;
            this.localize       = localize;
            this.value          = value;
        }

        public override string  ToString()
        {
            if (localize)   return DataBase.Token(nameOrToken, options.Lang, null);
            else            return nameOrToken;
        }
    }

    public class ComboBoxChangeEventArgs : System.EventArgs
    {
        public  int                 selectedIndex   = 0;
        public  ComboBoxElement[]   elements        = null;


        public              ComboBoxChangeEventArgs(ComboBoxElement[] elements, int selectedIndex)
        {
            this.elements       = elements;
            this.selectedIndex  = selectedIndex;
        }
    }

    public class InputComboBox : InputField
    {
        /// <summary>
        /// Starts as an empty array, not null, so the Value setter's loop and the range checks work
        /// before any elements are assigned.
        /// </summary>
        private     ComboBoxElement[]   elements        = new ComboBoxElement[0];
        private     int                 selectedIndex   = 0;
        private     object              value           = null;


        public event System.EventHandler<ComboBoxChangeEventArgs>
                                        ChangedEvent;

        public  ComboBoxElement[]       Elements
        {
            get     { return elements; }
            // Replacing the elements leaves selectedIndex and value as they were, even if the
            // index no longer fits the new array.
            set     { elements = value; FireChangeEvent(); }

        }
        public  int                     SelectedIndex
        {
            get     { return selectedIndex; }
            set
            {
                selectedIndex = value;
                // An out-of-range index is still stored, but value then keeps its previous
                // content.
                if ((value >= 0) && (value < elements.Length))
                    this.value = elements[value].value;
                FireChangeEvent();
            }
        }

        public  void                    UpdateComboBox(ComboBoxElement[] elements, int selectedIndex)
        {
            this.elements = elements;
            this.selectedIndex = selectedIndex;
            if ((selectedIndex >= 0) && (selectedIndex < elements.Length))
            {
                // Goes through the Value setter, which selects the first element with an equal
                // value; with element values 5 and 5 and selectedIndex 1, the index ends up 0.
                Value = elements[selectedIndex].value;
            }
            FireChangeEvent();
        }

        private     void                FireChangeEvent()
        {
            if (ChangedEvent != null)
                ChangedEvent(this, new ComboBoxChangeEventArgs(elements, selectedIndex));
        }

        public override object          Value
        {
            get { return value; }
            set {
                for (int i = 0; i < elements.Length; i++)
                {
                    // object.Equals compares boxed numbers by value and accepts null on either
                    // side; if nothing matches, selectedIndex is kept and the value is stored
                    // anyway.
                    if (object.Equals(elements[i].value, value))
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                this.value = value;
            }
        }
        public override InputFieldType  Type							{ get { return InputFieldType.ComboBox; } }


        public              InputComboBox(GlobalOptions options, object value, bool enabled)
              : base       (options, enabled)
        {
            this.value          = value;
        }
    }
}
