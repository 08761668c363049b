/*
 * Builds one Windows Forms control per field of an InputElement, keeps those controls in step with
 * the element, and passes the user's edits back to it. The constructor creates the controls by
 * field type and fills them once with RefreshData. Each user edit goes through Commit, which calls
 * element.SetField and then RefreshData. The refreshing flag stops the values RefreshData writes
 * into the controls from being committed back as edits. Hook and Unhook attach and detach the
 * element's VisibleEvent and EnableEvent, so that outside changes also refresh the row; while
 * hooked, the element's events hold a reference to the row. OnLayout places the visible controls
 * left to right, with the info and play buttons at the right edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    /// <summary>
    /// One row of the input panel: shows the fields of an InputElement side by side (labels, number edits, combo boxes,
    /// radio/check buttons) with its info and play buttons, and hands user input to the element (InputElement.SetField).
    /// </summary>
    public class UcInputRow : UserControl, IUIControl
    {
        /// <summary>
        /// In a row with more than one visible control, OnLayout gives this width to the first one,
        /// whatever its type.
        /// </summary>
        private const int CaptionWidth = 190;
        /// <summary>
        /// Used both when a number box is created and when OnLayout places it, so the two stay
        /// equal.
        /// </summary>
        private const int NumberWidth = 70;
        private const int ButtonWidth = 24;

        private readonly InputElement element;
        /// <summary>
        /// Parallel to element.Fields: controls[i] shows Fields[i], and it is null where that field
        /// is null. RefreshData and OnLayout index both arrays with the same i.
        /// </summary>
        private readonly Control[] controls;
        /// <summary>
        /// The Elements array last loaded into each combo box. RefreshComboBox compares it by
        /// reference, so only a different array instance makes it reload the item list.
        /// </summary>
        private readonly ComboBoxElement[][] comboItems;
        /// <summary>
        /// Both action buttons start hidden. RefreshData shows each one only while the element's
        /// ActionButton1 or ActionButton2 is not null.
        /// </summary>
        private readonly Button buttonInfo = new Button { Text = "?", Width = ButtonWidth, Visible = false, TabStop = false };
        private readonly Button buttonPlay = new Button { Text = "\u25BA", Width = ButtonWidth, Visible = false, TabStop = false };
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// True while RefreshData writes into the controls. Commit ignores the change events fired
        /// during that time, so displaying a value never calls SetField.
        /// </summary>
        private bool refreshing;

        /// <summary>Click on the row's info button (ActionButton1).</summary>
        public event EventHandler<InputEventData> InfoButton;

        /// <summary>Click on the row's play button (ActionButton2).</summary>
        public event EventHandler<InputEventData> PlayButton;

        public InputElement Element
        {
            get { return element; }
        }

        public UcInputRow(InputElement element)
        {
            this.element = element;
            controls = new Control[element.Fields.Length];
            comboItems = new ComboBoxElement[element.Fields.Length][];
            bool header = IsHeader(element.ElementType);
            // Header rows (group box, title bar, CO2 header) are 30 pixels high; all other rows
            // are 27.
            Height = header ? 30 : 27;

            for (int i = 0; i < element.Fields.Length; i++)
            {
                // The index is captured by the control's event lambdas, so each edit is committed
                // to its own field.
                controls[i] = CreateControl(element.Fields[i], i, header);
                if (controls[i] != null)
                {
                    Controls.Add(controls[i]);
                }
            }
            // Both events carry an InputEventData built from this row's element; with no
            // subscriber, a click does nothing.
            buttonInfo.Click += (s, e) => Raise(InfoButton);
            buttonPlay.Click += (s, e) => Raise(PlayButton);
            Controls.Add(buttonInfo);
            Controls.Add(buttonPlay);
            // Fills the row once. Outside changes to the element reach the row only after Hook has
            // been called.
            RefreshData();
        }

        private static bool IsHeader(InputElementType type)
        {
            return type == InputElementType.GroupBox || type == InputElementType.TitleBar || type == InputElementType.CO2Header;
        }

        private Control CreateControl(InputField field, int index, bool header)
        {
            // A null field gets no control; the caller skips adding it, and RefreshData and
            // OnLayout skip its slot.
            if (field == null)
            {
                return null;
            }
            switch (field.Type)
            {
                case InputFieldType.Number:
                    TextBox box = new TextBox { Width = NumberWidth, TextAlign = HorizontalAlignment.Right };
                    // Every keystroke is committed as the raw text. RefreshNumber then decides
                    // whether the focused box keeps what the user typed, and Leave refreshes the
                    // box again once focus moves away.
                    box.TextChanged += (s, e) => Commit(index, box.Text);
                    box.Leave += (s, e) => RefreshData();
                    return box;
                case InputFieldType.ComboBox:
                    ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    // SelectionChangeCommitted fires only for selections made by the user, so
                    // setting SelectedIndex in RefreshComboBox commits nothing. The field receives
                    // the ComboBoxElement item itself.
                    combo.SelectionChangeCommitted += (s, e) => Commit(index, combo.SelectedItem);
                    return combo;
                case InputFieldType.RadioButton:
                    // AutoCheck is off, so a click does not toggle the button. It commits true,
                    // and RefreshData then sets Checked from the field's State, which leaves any
                    // exclusivity between buttons to the element.
                    RadioButton radio = new RadioButton { AutoCheck = false, AutoEllipsis = true };
                    radio.Click += (s, e) => Commit(index, true);
                    return radio;
                case InputFieldType.CheckButton:
                    CheckBox check = new CheckBox { AutoEllipsis = true };
                    if (header)
                    {
                        check.Font = new Font(Font, FontStyle.Bold);
                        check.ForeColor = Color.Navy;
                    }
                    // The CheckBox toggles itself before raising Click, so Checked already holds
                    // the new state here.
                    check.Click += (s, e) => Commit(index, check.Checked);
                    return check;
                case InputFieldType.Button:
                    Button button = new Button { AutoSize = true };
                    // Commits the field's Value as it is at click time, through the captured
                    // field.
                    button.Click += (s, e) => Commit(index, field.Value);
                    return button;
                default:
                    // Any other field type, labels included, is shown as a label. UseMnemonic is
                    // off so that an '&' in the text is shown as it is.
                    Label label = new Label { AutoEllipsis = true, UseMnemonic = false, TextAlign = ContentAlignment.MiddleLeft };
                    if (header)
                    {
                        label.Font = new Font(Font, FontStyle.Bold);
                        label.ForeColor = Color.Navy;
                        label.TextAlign = ContentAlignment.BottomLeft;
                    }
                    return label;
            }
        }

        private void Commit(int index, object value)
        {
            if (!refreshing)
            {
                // SetField may change this field and others, or flag the value as invalid. The
                // refresh right after shows what the element made of the value.
                element.SetField(index, value);
                RefreshData();
            }
        }

        private void Raise(EventHandler<InputEventData> handler)
        {
            if (handler != null)
            {
                handler(this, new InputEventData(element));
            }
        }

        public void Hook()
        {
            element.VisibleEvent += Element_Changed;
            element.EnableEvent += Element_Changed;
        }

        public void Unhook()
        {
            element.VisibleEvent -= Element_Changed;
            element.EnableEvent -= Element_Changed;
        }

        private void Element_Changed(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>Shows the element's current state: visibility, texts, values, lists, enabled fields.</summary>
        public void RefreshData()
        {
            // The finally block resets the flag even if reading the element throws. Otherwise
            // every later edit in this row would be ignored.
            refreshing = true;
            try
            {
                Visible = element.IsVisible;
                for (int i = 0; i < controls.Length; i++)
                {
                    InputField field = element.Fields[i];
                    Control control = controls[i];
                    if (control == null)
                    {
                        continue;
                    }
                    control.Visible = field.Visible;
                    control.Enabled = field.Enabled;
                    if (field is InputNumber)
                    {
                        RefreshNumber((TextBox)control, (InputNumber)field);
                    }
                    else if (field is InputComboBox)
                    {
                        RefreshComboBox((ComboBox)control, (InputComboBox)field, i);
                    }
                    else if (field is InputRadioButton)
                    {
                        // An InputRadioButton field may be shown by a CheckBox or a RadioButton,
                        // depending on the field Type the control was created for. Both take the
                        // text and the State.
                        control.Text = ((InputLabel)field).Text;
                        bool state = ((InputRadioButton)field).State;
                        if (control is CheckBox)
                        {
                            ((CheckBox)control).Checked = state;
                        }
                        else
                        {
                            ((RadioButton)control).Checked = state;
                        }
                    }
                    else
                    {
                        // Fields of other classes show their Value as text in the current culture;
                        // a null Value gives an empty text.
                        control.Text = Convert.ToString(field.Value, CultureInfo.CurrentCulture);
                    }
                }
                buttonInfo.Visible = element.ActionButton1 != null;
                buttonPlay.Visible = element.ActionButton2 != null;
            }
            finally
            {
                refreshing = false;
            }
            // Runs after the values are set, because the new texts and the shown or hidden action
            // buttons change the widths that OnLayout computes.
            PerformLayout();
        }

        private void RefreshNumber(TextBox box, InputNumber number)
        {
            // An invalid number shows InvalidText. A disabled one shows its AutoText if that is
            // not empty. Otherwise the value is shown with up to three decimals: 1.23456 becomes
            // "1.235" and 12.0 becomes "12".
            string text = !number.IsValid ? number.InvalidText
                : !number.Enabled && number.AutoText.Length > 0 ? number.AutoText
                : ((double)number.Value).ToString("0.###", CultureInfo.CurrentCulture);
            double typed;
            bool sameValue = number.IsValid && double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out typed)
                && Math.Abs(typed - (double)number.Value) < 1e-9;
            // A box that does not have focus is always overwritten. A focused box keeps the user's
            // text when it parses to the stored value, or when the number is invalid, so typing
            // "1.50" is not reformatted under the cursor. It is overwritten when the element
            // stored another value, for example after changing the input.
            if (!(box.Focused && (sameValue || !number.IsValid)))
            {
                box.Text = text;
            }
            box.BackColor = number.IsValid ? SystemColors.Window : Color.MistyRose;
            // The tooltip shows the range, such as "0 ... 100 kW", and is empty when either bound
            // is infinite.
            toolTip.SetToolTip(box, double.IsInfinity(number.Minimum) || double.IsInfinity(number.Maximum) ? ""
                : number.Minimum.ToString("0.###") + " ... " + number.Maximum.ToString("0.###") + " " + number.Unit);
        }

        private void RefreshComboBox(ComboBox combo, InputComboBox field, int index)
        {
            if (comboItems[index] != field.Elements)
            {
                comboItems[index] = field.Elements;
                combo.BeginUpdate();
                combo.Items.Clear();
                combo.Items.AddRange(field.Elements);
                combo.EndUpdate();
            }
            // A SelectedIndex outside the item list shows no selection: index 5 with 3 items gives
            // -1.
            combo.SelectedIndex = field.SelectedIndex >= 0 && field.SelectedIndex < combo.Items.Count ? field.SelectedIndex : -1;
        }

        /// <summary>Fields side by side: a caption column, then the edits, combo boxes (sharing the rest) and labels.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // This returns early on any layout pass that comes before the constructor has set
            // controls.
            if (controls == null)
            {
                return;
            }
            // The right edge for the fields leaves 26 pixels for each visible action button. A
            // width of 500 with both buttons visible gives 448.
            int right = ClientSize.Width - (buttonInfo.Visible ? ButtonWidth + 2 : 0) - (buttonPlay.Visible ? ButtonWidth + 2 : 0);
            List<Control> shown = new List<Control>();
            int fixedWidth = 0, combos = 0;
            for (int i = 0; i < controls.Length; i++)
            {
                Control c = controls[i];
                if (c == null || !element.Fields[i].Visible)
                {
                    continue;
                }
                // The first shown control always takes the caption width, even when it is a combo
                // box. Later combo boxes only count here and share the space left over.
                if (c is ComboBox && shown.Count > 0)
                {
                    combos++;
                }
                else
                {
                    fixedWidth += shown.Count == 0 ? CaptionWidth : c is TextBox ? NumberWidth : TextWidth(c);
                }
                shown.Add(c);
            }
            // A single visible control spans the whole row up to the action buttons, and the loop
            // below is skipped.
            if (shown.Count == 1)
            {
                shown[0].SetBounds(0, 0, right, Height - 3);
            }
            // Example: a right edge of 448, with a caption, one combo box and a number box, gives
            // a fixed width of 190 + 70 = 260 and 3 gaps of 3 pixels, so the combo box gets (448 -
            // 260 - 9) / 1 = 179. The result is never below 80, even when that overruns the row.
            int comboWidth = combos > 0 ? Math.Max(80, (right - fixedWidth - 3 * shown.Count) / combos) : 0;
            int x = 0;
            for (int i = 0; shown.Count > 1 && i < shown.Count; i++)
            {
                Control c = shown[i];
                int w = i == 0 ? CaptionWidth : c is ComboBox ? comboWidth : c is TextBox ? NumberWidth : TextWidth(c);
                // Widths are clipped at the right edge, down to 0 for controls past it. Combo and
                // text boxes sit 2 pixels down at their own height; the other controls fill the
                // row.
                c.SetBounds(x, c is ComboBox || c is TextBox ? 2 : 0, Math.Max(0, Math.Min(w, right - x)), c is ComboBox || c is TextBox ? c.Height : Height - 3);
                // The drop-down list gets the combo box's width, at least 1.
                if (c is ComboBox)
                {
                    ((ComboBox)c).DropDownWidth = Math.Max(1, c.Width);
                }
                x += w + 3;
            }
            // The buttons are placed whether or not they are visible. Info sits left of play when
            // play is shown, and at the far edge otherwise.
            buttonPlay.SetBounds(ClientSize.Width - ButtonWidth, 1, ButtonWidth, 23);
            buttonInfo.SetBounds(ClientSize.Width - ButtonWidth - (buttonPlay.Visible ? ButtonWidth + 2 : 0), 1, ButtonWidth, 23);
        }

        private static int TextWidth(Control c)
        {
            // The measured text gets 24 extra pixels on check and radio buttons for the glyph, 16
            // on push buttons, and 6 on labels and other controls.
            int extra = c is ButtonBase && !(c is Button) ? 24 : c is Button ? 16 : 6;
            return TextRenderer.MeasureText(c.Text ?? "", c.Font).Width + extra;
        }
    }
}
