/*
 * A text field whose text is literal or, when localized, translated through DataBase.Token in the
 * options' language; assigning Value switches it to literal text and throws on null.
 */
namespace Tordalio
{
    public class InputLabel : InputField
    {
        private     string  nameOrToken = string.Empty;
        private     bool    localize    = false;


        public      string      NameOrToken                         { get { return nameOrToken; } }
        public      string      Text
        {
            get
            {
                if (localize)
                {
                    // Only the part before the first carriage return is translated, and the part
                    // after it is appended unchanged: Speed, CR, [rpm] shows the translated Speed
                    // followed by [rpm]. Any text after a second carriage return is left out.
                    string[] list = nameOrToken.Split("\r".ToCharArray());
                    if ((list != null) && (list.Length > 0))
                    {
                        list[0] = DataBase.Token(list[0], Options.Lang, null);
                        if (list.Length > 1)
                            list[0] += list[1];
                        return list[0];
                    }
                }
                return nameOrToken;
            }
        }
        public override InputFieldType  Type                        { get { return InputFieldType.Label; } }

        public  void                    UpdateText(string nameOrToken, bool localize)
        {
            this.nameOrToken    = nameOrToken;
            this.localize       = localize;
        }

        public              InputLabel(GlobalOptions options, string nameOrToken, bool localize = true, bool enabled = true)
              : base       (options, enabled)
        {
            this.nameOrToken    = nameOrToken;
            this.localize       = localize;
        }

        public override object          Value
        {
            get { return Text; }
            set { nameOrToken = value.ToString(); localize = false;  }
        }

        public override string          ToString()
        {
            return Text;
        }
    }
}
