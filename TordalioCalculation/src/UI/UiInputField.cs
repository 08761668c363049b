/*
 * Serves as the base for one input row. It holds the UILogic, reaches the calculation through it,
 * owns the InputElement and routes that element's change events to LocalChangeEvent. Update and
 * ChangeEvent share one lock flag, so while either one runs, further updates and change events of
 * this field are dropped.
 */
namespace Tordalio.UI
{
    public class UiInputField
    {
        public UILogicBase UILogic { get; protected set; }
        public CalculationBase Calculation { get { return UILogic.Calculation; } }
        public InputElement MyElement { get; protected set; }
        /// <summary>
        /// True while LocalUpdate or LocalChangeEvent runs. Any change event the element raises
        /// during that time is ignored.
        /// </summary>
        bool mLockUpdates = false;

        public UiInputField(UILogicBase uilogic)
        {
            UILogic = uilogic;
        }

        public void Update(UIResetMode reset)
        {
            // A nested Update during a running update or change event returns without doing
            // anything.
            if (!mLockUpdates)
            {
                mLockUpdates = true;
                try
                {
                    LocalUpdate(reset);
                }
                finally
                {
                    // Cleared in finally, so an exception cannot leave the field locked for good.
                    mLockUpdates = false;
                }
            }
        }

        /// <summary>
        /// Empty by default; subclasses refresh their fields here. Subclasses may call it directly
        /// from LocalChangeEvent because only Update checks the lock.
        /// </summary>
        public virtual void LocalUpdate(UIResetMode reset)
        {

        }

        void ChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (!mLockUpdates)
            {
                mLockUpdates = true;
                try
                {
                    LocalChangeEvent(sender, e);
                }
                finally
                {
                    mLockUpdates = false;
                }
            }
       }

        protected virtual void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            // Subclasses call this after storing the new value, so UILogic is told about the
            // changed input by its element id, cast to InputId.
            UILogic.UiInputFieldChanged((InputId)MyElement.ElementId);
        }

        protected void SetInputElement(InputElement inpEl)
        {
            MyElement = inpEl;
            // A null element leaves MyElement null and subscribes nothing.
            if (inpEl != null)
                inpEl.ChangeEvent += ChangeEvent;
        }
        
    }
}
