/*
 * Shows two radio buttons for automatic and manual mode, both mapped onto the single flag read by
 * GetTornevanPreselCapa and written by SetTornevanPreselCapa. Button 0 shows the flag and button 1
 * its negation.
 */
namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputFied_AutoManuSwitch : UiInputField
    {
        public bool AutomaticMode { get { return this.Calculation.GetTornevanPreselCapa(false); } set { this.Calculation.SetTornevanPreselCapa(value); } }


        public TornevanInputFied_AutoManuSwitch(UILogicBase uilogic) : base(uilogic)
        {
            InputElement myInputElement = new InputElement(InputId.TornevanApplication, InputElementType.OneOfMultipleChoice,
                // Label
                true,
                // Inputfelder
                new InputRadioButton(Calculation.Options, "TORNEVAN_Automatic_Mode", true, this.AutomaticMode, true),
                new InputRadioButton(Calculation.Options, "TORNEVAN_Manual_Mode", true, !this.AutomaticMode, true));
            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            var localResetMode = (reset == UIResetMode.Reset);
            var autoMode = this.Calculation.GetTornevanPreselCapa(localResetMode);
            this.MyElement.Fields[0].Value = autoMode;
            this.MyElement.Fields[1].Value = !autoMode;
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            // Starts from the stored flag, so an event from any field index other than 0 or 1
            // leaves it unchanged and triggers nothing.
            var newVal = this.AutomaticMode;

            // Button 1 stands for manual mode, so its value is negated: checking it (true) gives
            // false, meaning manual.
            if (e.fieldIndex == 0)
                newVal = (bool) e.value;
            else if (e.fieldIndex == 1)
                newVal = (bool) !(bool) e.value;

            if (newVal != AutomaticMode)
            {
                AutomaticMode = newVal;
                // Refreshes both buttons so the one that was not clicked shows the opposite state.
                // This runs inside the base lock, so LocalUpdate is called directly rather than
                // through Update.
                LocalUpdate(UIResetMode.Normal);
                base.LocalChangeEvent(sender, e);
            }
        }



    }
}
