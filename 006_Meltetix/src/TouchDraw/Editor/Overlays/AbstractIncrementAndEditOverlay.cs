using System.Drawing;
using Meltetix.MonoTouch.Views;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Overlays
{
    /// <summary>
    /// A minus button, a value field and a plus button in a row, driving one value. A subclass
    /// makes the field for its kind of number and joins the controls to its adapter.
    /// </summary>
    public abstract class AbstractIncrementAndEditOverlay : UIView
    {
        private UITextField valueField;

        protected AbstractIncrementAndEditOverlay()
            : base(new RectangleF(0, 0, 180, 44))
        {
        }

        /// <summary>
        /// Makes the controls and hands them to RegisterAdapter; a subclass calls it once its
        /// constructor has set what its adapter needs.
        /// </summary>
        protected void Initialize()
        {
            OverlayButton vMinus = new OverlayButton("-") { Frame = new RectangleF(0, 0, 44, 44) };
            valueField = CreateValueField();
            valueField.Frame = new RectangleF(50, 0, 80, 44);
            OverlayButton vPlus = new OverlayButton("+") { Frame = new RectangleF(136, 0, 44, 44) };
            AddSubview(vMinus);
            AddSubview(valueField);
            AddSubview(vPlus);
            RegisterAdapter(vPlus, vMinus, valueField);
        }

        protected abstract UITextField CreateValueField();

        protected abstract void RegisterAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aValueField);

        /// <summary>
        /// Shows the value the drawing view's state holds.
        /// </summary>
        public abstract void Update(TDDrawingView aDrawingView);

        /// <summary>
        /// Ends an edit of the field, so the keyboard goes away.
        /// </summary>
        public void EnsureResigned()
        {
            if (valueField != null)
                valueField.ResignFirstResponder();
        }
    }
}
