using System;
using Tordalio.UI;

namespace Tordalio
{
    /// <summary>
    /// One row of the input panel: its fields, the info (1) and play (2) buttons, visibility.
    /// User input reaches the logic through SetField, which raises ChangeEvent.
    /// </summary>
    public class InputElement
    {
        private     int                 elementId;
        private     InputElementType    elementType;
        private     InputField[]        fields;
        private     bool                isVisible;


        public event EventHandler<InputChangeEventArgs>     ChangeEvent;
        public event EventHandler<InputEnabledEventArgs>    EnableEvent;
        public event EventHandler<InputVisibleEventArgs>    VisibleEvent;

        public      int                 ElementId               { get { return elementId; } }
        public      InputElementType    ElementType             { get { return elementType; } }
        public      InputField[]        Fields                  { get { return fields; } }
        public      InputButton         ActionButton1           { get; set; }
        public      InputButton         ActionButton2           { get; set; }

        public      bool                IsVisible
        {
            get { return isVisible; }
            set
            {
                // VisibleEvent fires only on an actual change.
                if (isVisible != value)
                {
                    isVisible = value;
                    if (VisibleEvent != null)
                        VisibleEvent(this, new InputVisibleEventArgs(value));
                }
            }
        }

        /// <summary>
        /// True if a shown number field of this row holds an input outside its limits.
        /// </summary>
        public      bool                HasInvalidInput
        {
            get
            {
                // A hidden row never reports invalid input; hidden or disabled numbers in a shown
                // row do not count either.
                if (!isVisible)
                    return false;
                foreach (InputField f in fields)
                {
                    InputNumber n = f as InputNumber;
                    if (n != null && n.Visible && n.Enabled && !n.IsValid)
                        return true;
                }
                return false;
            }
        }


        public              InputElement(int elementId, InputElementType elementType, bool isVisible, params InputField[] fields)
        {
            this.elementId      = elementId;
            this.elementType    = elementType;
            this.isVisible      = isVisible;
            // A null params array becomes empty, so the loops over fields need no null check.
            this.fields         = fields ?? new InputField[0];
        }

        public              InputElement(InputId elementId, InputElementType elementType, bool isVisible, params InputField[] fields)
              : this       ((int)elementId, elementType, isVisible, fields)
        {
        }

        /// <summary>
        /// Sets a field as a control does: a new value raises ChangeEvent, the same value none (as a control's change
        /// event); numbers are checked against their limits, an invalid input raises no change.
        /// </summary>
        public  void                    SetField(int index, object value)
        {
            // An index out of range or a null slot is ignored without any event.
            if (index < 0 || index >= fields.Length || fields[index] == null)
                return;
            InputField field = fields[index];
            object old = field.Value;
            if (field is InputNumber)
            {
                // The Value of an InputNumber must box a double here, or the unboxing casts throw.
                if (!((InputNumber)field).SetInput(value) || CompareHelper.IsEqual((double)old, (double)field.Value))
                    return;
            }
            else
            {
                // A ComboBoxElement is unwrapped, so the field holds its payload, not the entry.
                field.Value = value is ComboBoxElement ? ((ComboBoxElement)value).value : value;
                if (Equals(old, field.Value))
                    return;
            }
            if (ChangeEvent != null)
                ChangeEvent(this, new InputChangeEventArgs(field, index, field.Value));
        }

        public  void                    EnableFields(params bool[] enabled)
        {
            // A shorter array leaves the remaining fields unchanged. EnableEvent is always raised,
            // carrying the array as given.
            for (int i = 0; i < fields.Length && i < enabled.Length; i++)
                if (fields[i] != null)
                    fields[i].Enabled = enabled[i];
            if (EnableEvent != null)
                EnableEvent(this, new InputEnabledEventArgs(enabled));
        }

        public  void                    ShowFields(params bool[] visible)
        {
            // Raises no event and does not change IsVisible.
            for (int i = 0; i < fields.Length && i < visible.Length; i++)
                if (fields[i] != null)
                    fields[i].Visible = visible[i];
        }
    }

    /// <summary>
    /// Event data of a click on a row's info or play button.
    /// </summary>
    public class InputEventData : EventArgs
    {
        public      InputElement        Element                 { get; private set; }

        public              InputEventData(InputElement element)
        {
            Element = element;
        }
    }
}
