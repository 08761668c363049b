/*
 * Header row above the operating-point table, made of five label slots and a vertical Show Info
 * button that triggers the ShowReport action. LocalUpdate fetches header lines from Calculation
 * and sets which slots are shown.
 */
using System;
using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInutField_OpPointHeader : UiInputField
    {
        public TornevanInutField_OpPointHeader(UILogicBase uilogic) :

            base(uilogic)
        {
            // All five labels start empty; their text comes only from LocalUpdate.
            InputElement element = new InputElement(121, InputElementType.Label5, true,
                new InputLabel(Calculation.Options, "", false, true),
                new InputLabel(Calculation.Options, "", false, true),
                new InputLabel(Calculation.Options, "", false, true),
                new InputLabel(Calculation.Options, "", false, true),
                new InputLabel(Calculation.Options, "", false, true)
            );
            InputButton b = new InputButton(Calculation.Options, "Show Info", false, false);
            b.ButtonAction = UILogicButtonAction.ShowReport;
            b.ButtonType = UILogicButtonType.Vertical;
            element.ActionButton1 = b;
            SetInputElement(element);

        }

        public override void LocalUpdate(UIResetMode reset)
        {

            String l1;
            String l2;
            String l3;
            String l4;
            // Slots 2 and 3 receive the second and third header lines, and the ShowFields flags
            // show slots 0, 2 and 4.
            Calculation.GetOpPointsMatrixHdLn(out l1, out l2, out l3, out l4);
            MyElement.SetField(2, l2);
            MyElement.SetField(3, l3);
            MyElement.ShowFields(true, false, true, false, true);
        }
    }
}
