// Stand-in for MonoTouch.UIKit's image picker, picker view, gesture recognizers and slider. The
// image picker keeps its delegate; a test or run chooses a photo with ChoosePhoto, which hands it
// to the delegate as the user's choice does. A picker view keeps its model. A gesture recognizer
// is never recognized (no gestures here): its State stays Possible. A slider keeps its range and
// value; a touch that ends on it puts the value under the finger and raises ValueChanged and
// TouchUpInside.
using System.Drawing;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;

namespace MonoTouch.UIKit
{
	public class UIImagePickerController : UINavigationController
	{
		public UIImagePickerControllerDelegate Delegate { get; set; }

		/// <summary>The user chooses aImage from the photos: the delegate is given it.</summary>
		public void ChoosePhoto(UIImage aImage)
		{
			if (Delegate != null)
				Delegate.FinishedPickingImage(this, aImage, new NSDictionary());
		}
	}

	public class UIImagePickerControllerDelegate : NSObject
	{
		public virtual void FinishedPickingImage(UIImagePickerController picker, UIImage image, NSDictionary editingInfo) { }
	}

	public class UIPickerView : UIView
	{
		public UIPickerView() { }
		public UIPickerView(RectangleF aFrame) : base(aFrame) { }

		public UIPickerViewModel Model { get; set; }
	}

	public class UIPickerViewModel : NSObject
	{
		public virtual int GetComponentCount(UIPickerView picker) { return 1; }
		public virtual int GetRowsInComponent(UIPickerView picker, int component) { return 0; }
		public virtual UIView GetView(UIPickerView picker, int row, int component, UIView view) { return view; }
		public virtual void Selected(UIPickerView picker, int row, int component) { }
	}

	public enum UIGestureRecognizerState { Possible, Began, Changed, Ended, Cancelled, Failed }

	public class UIGestureRecognizer : NSObject
	{
		public UIGestureRecognizer() { }

		public UIGestureRecognizer(NSObject aTarget, Selector aAction) { }

		public UIGestureRecognizerState State { get; private set; }
	}

	public class UITapGestureRecognizer : UIGestureRecognizer { }

	public class UILongPressGestureRecognizer : UIGestureRecognizer
	{
		public UILongPressGestureRecognizer() { }
		public UILongPressGestureRecognizer(NSObject aTarget, Selector aAction) : base(aTarget, aAction) { }
	}

	public class UISwipeGestureRecognizer : UIGestureRecognizer
	{
		public UISwipeGestureRecognizer() { }
		public UISwipeGestureRecognizer(NSObject aTarget, Selector aAction) : base(aTarget, aAction) { }
	}

	public class UISlider : UIControl
	{
		public UISlider(RectangleF aFrame) : base(aFrame) { }

		public float MinValue { get; set; }
		public float MaxValue { get; set; } = 1;
		public float Value { get; set; }

		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			var vTouch = (UITouch)touches.AnyObject;
			if (!Enabled || vTouch == null)
				return;
			float vX = System.Math.Max(0, System.Math.Min(Bounds.Width, vTouch.LocationInView(this).X));
			Value = MinValue + (MaxValue - MinValue) * vX / Bounds.Width;
			SendActionForControlEvents(UIControlEvent.ValueChanged);
			SendActionForControlEvents(UIControlEvent.TouchUpInside);
		}
	}
}
