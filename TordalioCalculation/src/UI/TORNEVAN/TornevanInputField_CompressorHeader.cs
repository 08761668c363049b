/*
 * Builds a header row that labels the compressor columns as compressor 1 to 3, using the
 * TORNEVAN_Compressor token in the user's language. The third column's visibility depends on the
 * compressor count and the preselection flag.
 */
namespace Tordalio.UI.TORNEVAN
{
    class TornevanInputField_CompressorHeader : UiInputField
    {
        public TornevanInputField_CompressorHeader(UILogicBase uilogic) : base(uilogic)
        {
            // Field 0 is null, so only the three compressor columns carry text.
            InputElement myInputElement = new InputElement(InputId.TORNEVAN_COMPRESSOR_HEADER, InputElementType.Label4,

                // Label
                true, 

                // Inputfelder
                null,
                new InputLabel(Calculation.Options, "", false, true),
                new InputLabel(Calculation.Options, "", false, true),
                new InputLabel(Calculation.Options, "", false, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // The token is looked up for the user's language, with Verdichter passed as the third
            // argument.
            string txt = DataBase.Token("TORNEVAN_Compressor", Calculation.User.Options.Lang, "Verdichter");
            MyElement.SetField(1, txt + " 1");
            MyElement.SetField(2, txt + " 2");
            MyElement.SetField(3, txt + " 3");
            // With preselection, the third column shows unless the count is 2; without it, the
            // column shows only for counts above 2. For example, count 3 shows it in both cases,
            // while count 1 shows it only with preselection.
            var isvisible3 = Calculation.Input.Flags_PreselCapa ? (Calculation.Input.TornevanCompressorCount != 2) : (Calculation.Input.TornevanCompressorCount > 2);
            MyElement.ShowFields(new bool[] { true, true, true, isvisible3 });
        }
    }
}
