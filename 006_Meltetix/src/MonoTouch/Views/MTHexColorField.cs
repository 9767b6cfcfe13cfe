namespace Meltetix.MonoTouch.Views
{
    using IxdeRia.Graphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Text field for entering a colour as hex; edits are reported through the value-updated event.
    /// </summary>
    public class MTHexColorField : UITextField
    {
        private StringValueUpdated valueUpdatedListeners;

        /// <summary>
        /// The frame is fixed at 7,7 with a size of 132 by 20.
        /// </summary>
        public MTHexColorField(string currentValue)
            : base(new System.Drawing.Rectangle(7, 7, 132, 20))
        {
        }

        public event StringValueUpdated ValueUpdatedListeners {
            add {
            }
            remove {
            }
        }

        protected void Initialize()
        {
        }

        public void BroadcastValueUpdatedEvent(string aValue)
        {
        }

        /// <summary>
        /// Delegate that forwards editing callbacks to the owning field.
        /// </summary>
        private class HexColorFieldDelegate : UITextFieldDelegate
        {
            private readonly MTHexColorField field;

            public HexColorFieldDelegate(MTHexColorField aField)
            {
            }

            public override void EditingStarted(UITextField textField)
            {
            }
        }
    }
}
