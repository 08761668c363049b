/*
 * An input field acting as a button, whose caption is either literal text or a token translated
 * through DataBase.Token in the options' language, with a button type and action stored alongside.
 */
using System;

namespace Tordalio
{
    public class InputButton : InputField
    {
        private     UILogicButtonType   buttonType;
        private     UILogicButtonAction buttonAction;
        private     string              nameOrToken     = string.Empty;
        private     bool                localize        = false;


        public      UILogicButtonType   ButtonType                          { get { return buttonType; } set { buttonType = value; } }
        public      UILogicButtonAction ButtonAction                        { get { return buttonAction; } set { buttonAction = value; } }
        public      string              NameOrToken                         { get { return nameOrToken; } }
        /// <summary>
        /// Translation happens on every read, so a change of Options.Lang shows up without
        /// resetting the text.
        /// </summary>
        public      string              Text                                { get { return localize ? DataBase.Token(nameOrToken, Options.Lang, null) : nameOrToken; } }
        public override InputFieldType  Type                                { get { return InputFieldType.Button; } }


        public  void                    UpdateText(string nameOrToken, bool localize)
        {
            this.nameOrToken    = nameOrToken;
            this.localize       = localize;
        }

        public              InputButton(GlobalOptions options, string nameOrToken, bool localize = true, bool enabled = true)
              : base       (options, enabled)
        {
            this.nameOrToken    = nameOrToken;
            this.localize       = localize;
        }

        public override object          Value
        {
            get { return Text; }
            // Assigning Value stores the value's string form as a literal caption and turns
            // translation off; a null value throws.
            set { nameOrToken = value.ToString(); localize = false;  }
        }

        public override string          ToString()
        {
            return Text;
        }
    }
}
