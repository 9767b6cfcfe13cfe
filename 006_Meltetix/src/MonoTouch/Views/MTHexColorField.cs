/*
 * Text field for a hex colour value. It clears itself when editing starts and reports its text
 * through ValueUpdatedListeners once editing ends. Autocorrection is off, and the text is passed
 * on as typed, with no checking here.
 */
namespace Meltetix.MonoTouch.Views
{
    using IxdeRia.Graphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    public class MTHexColorField : UITextField
    {
        private StringValueUpdated valueUpdatedListeners;

        public MTHexColorField(string currentValue)
            : base(new System.Drawing.Rectangle(7, 7, 132, 20))
        {
            Text = currentValue;
            Initialize();
        }

        public event StringValueUpdated ValueUpdatedListeners {
            add {
                valueUpdatedListeners += value;
            }
            remove {
                valueUpdatedListeners -= value;
            }
        }

        /// <summary>
        /// The value is reported when editing ends.
        /// </summary>
        protected void Initialize()
        {
            Delegate = new HexColorFieldDelegate(this);
            AutocorrectionType = UITextAutocorrectionType.No;
            // EditingDidEnd fires when the field gives up focus, whether or not the text changed.
            AddTarget((aSender, aArgs) => BroadcastValueUpdatedEvent(Text), UIControlEvent.EditingDidEnd);
        }

        public void BroadcastValueUpdatedEvent(string aValue)
        {
            if (valueUpdatedListeners != null)
            {
                valueUpdatedListeners(aValue);
            }
        }

        private class HexColorFieldDelegate : UITextFieldDelegate
        {
            private readonly MTHexColorField field;

            public HexColorFieldDelegate(MTHexColorField aField)
            {
                field = aField;
            }

            /// <summary>
            /// The whole value is replaced by what is typed.
            /// </summary>
            public override void EditingStarted(UITextField textField)
            {
                // Ending an edit without typing therefore reports an empty string.
                field.Text = "";
            }
        }
    }
}
