// Stand-in for MonoTouch.UIKit's drawing and device types: UIColor (RGBA components), UIFont
// (a point size, no font files), UIImage (keeps its encoded bytes and its size, read from
// a PNG or JPEG header; no decoding), UIGraphics (the current recording CGContext), UIScreen and
// UIDevice (an iPad in portrait: 768 x 1024 points, scale 1), UIPasteboard (kept in memory),
// the keyboard notifications, UITouch and UIEvent (made with a location so that a test can touch
// a view), UIDocumentInteractionController (open-in: no other app, shows nothing), and types
// the app only names (print, image picker, picker view, gesture recognizers, tab bar).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UIColor : NSObject
	{
		public UIColor(float aRed, float aGreen, float aBlue, float aAlpha)
		{
			CGColor = new CGColor(aRed, aGreen, aBlue, aAlpha);
		}

		public CGColor CGColor { get; private set; }

		public static UIColor FromRGB(int aRed, int aGreen, int aBlue) { return new UIColor(aRed / 255f, aGreen / 255f, aBlue / 255f, 1); }
		public static UIColor FromRGBA(float aRed, float aGreen, float aBlue, float aAlpha) { return new UIColor(aRed, aGreen, aBlue, aAlpha); }

		public static UIColor Black { get { return new UIColor(0, 0, 0, 1); } }
		public static UIColor White { get { return new UIColor(1, 1, 1, 1); } }
		public static UIColor LightGray { get { return new UIColor(2 / 3f, 2 / 3f, 2 / 3f, 1); } }
		public static UIColor Clear { get { return new UIColor(0, 0, 0, 0); } }

		public override string ToString() { return CGColor.ToString(); }
	}

	public class UIFont : NSObject
	{
		private UIFont(float aSize) { PointSize = aSize; }

		public float PointSize { get; private set; }

		public static UIFont SystemFontOfSize(float aSize) { return new UIFont(aSize); }
		public static UIFont BoldSystemFontOfSize(float aSize) { return new UIFont(aSize); }
	}

	public class UIImage : NSObject
	{
		public UIImage(CGImage aImage) { CGImage = aImage; }

		public CGImage CGImage { get; private set; }

		public SizeF Size { get { return new SizeF(CGImage.Width, CGImage.Height); } }

		/// <summary>Null when there is no such file, as on iOS.</summary>
		public static UIImage FromFile(string aPath)
		{
			return File.Exists(aPath) ? new UIImage(CGImage.FromEncoded(File.ReadAllBytes(aPath))) : null;
		}

		/// <summary>The image whose PNG or JPEG bytes aData holds.</summary>
		public static UIImage LoadFromData(NSData aData)
		{
			return new UIImage(CGImage.FromEncoded(aData.Bytes));
		}

		public NSData AsPNG() { return NSData.FromArray(CGImage.Encoded); }
		public NSData AsJPEG() { return NSData.FromArray(CGImage.Encoded); }

		/// <summary>Records the image drawn into the current context.</summary>
		public void Draw(RectangleF aRect)
		{
			CGContext vContext = UIGraphics.GetCurrentContext();
			if (vContext != null)
				vContext.DrawImage(aRect, CGImage);
		}

		/// <summary>The Photos album is ~/Media/DCIM under the user's home; the callback runs at once.</summary>
		public void SaveToPhotosAlbum(Action<UIImage, NSError> aCompletion)
		{
			NSError vError = null;
			try {
				string vFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Media", "DCIM");
				Directory.CreateDirectory(vFolder);
				File.WriteAllBytes(Path.Combine(vFolder, "IMG_" + DateTime.Now.Ticks + ".PNG"), CGImage.Encoded);
			} catch (Exception vException) {
				vError = new NSError(vException.Message);
			}
			if (aCompletion != null)
				aCompletion(this, vError);
		}
	}

	public static class UIGraphics
	{
		[ThreadStatic] private static Stack<CGContext> contexts;

		public static CGContext GetCurrentContext()
		{
			return contexts != null && contexts.Count > 0 ? contexts.Peek() : null;
		}

		internal static void PushContext(CGContext aContext)
		{
			(contexts ?? (contexts = new Stack<CGContext>())).Push(aContext);
		}

		internal static void PopContext()
		{
			contexts.Pop();
		}
	}

	public class UIScreen : NSObject
	{
		private static readonly UIScreen main = new UIScreen();

		public static UIScreen MainScreen { get { return main; } }

		public RectangleF Bounds { get { return new RectangleF(0, 0, 768, 1024); } }

		/// <summary>The screen less the 20-point status bar.</summary>
		internal RectangleF ApplicationFrame { get { return new RectangleF(0, 20, 768, 1004); } }

		public float Scale { get { return 1; } }
	}

	public class UIDevice : NSObject
	{
		private static readonly UIDevice current = new UIDevice();

		public static readonly NSString OrientationDidChangeNotification = new NSString("UIDeviceOrientationDidChangeNotification");

		public static UIDevice CurrentDevice { get { return current; } }

		public UIDeviceOrientation Orientation { get { return UIDeviceOrientation.Portrait; } }

		public string SystemVersion { get { return "6.1"; } }
	}

	public class UIPasteboard : NSObject
	{
		private static readonly UIPasteboard general = new UIPasteboard();
		private readonly Dictionary<string, NSData> items = new Dictionary<string, NSData>();

		public static UIPasteboard General { get { return general; } }

		public UIImage Image { get; set; }

		public void SetData(NSData aData, string aType)
		{
			lock (items) items[aType] = aData;
		}
	}

	public class UIKeyboardEventArgs : EventArgs
	{
	}

	public static class UIKeyboard
	{
		/// <summary>The keyboard shows while a text field is first responder.</summary>
		public static class Notifications
		{
			private const string DidShow = "UIKeyboardDidShowNotification";
			private const string DidHide = "UIKeyboardDidHideNotification";

			public static NSObject ObserveDidShow(EventHandler<UIKeyboardEventArgs> aHandler)
			{
				return NSNotificationCenter.DefaultCenter.AddObserver(new NSString(DidShow), vNotification => aHandler(null, new UIKeyboardEventArgs()));
			}

			public static NSObject ObserveDidHide(EventHandler<UIKeyboardEventArgs> aHandler)
			{
				return NSNotificationCenter.DefaultCenter.AddObserver(new NSString(DidHide), vNotification => aHandler(null, new UIKeyboardEventArgs()));
			}

			internal static void Post(bool aShown)
			{
				NSNotificationCenter.DefaultCenter.PostNotificationName(aShown ? DidShow : DidHide);
			}
		}
	}

	/// <summary>A finger on the screen, made at a point of a view's coordinates.</summary>
	public class UITouch : NSObject
	{
		private readonly PointF inWindow;

		public UITouch(UIView aView, PointF aLocation)
		{
			View = aView;
			inWindow = aView.ConvertPointToView(aLocation, null);
		}

		public UIView View { get; private set; }

		public PointF LocationInView(UIView aView)
		{
			if (aView == null)
				return inWindow;
			PointF vOrigin = aView.ConvertPointToView(PointF.Empty, null);
			return new PointF(inWindow.X - vOrigin.X, inWindow.Y - vOrigin.Y);
		}
	}

	public class UIEvent : NSObject
	{
	}

	public class UIDocumentInteractionController : NSObject
	{
		public static UIDocumentInteractionController FromUrl(NSUrl aUrl) { return new UIDocumentInteractionController(); }

		/// <summary>No other app is installed to open the file: nothing is shown.</summary>
		public bool PresentOpenInMenu(UIBarButtonItem aItem, bool aAnimated) { return false; }
	}

	public class UIPrintInfo : NSObject { }

	public class UIPrintInteractionController : NSObject { }

	public class UIPrintInteractionControllerDelegate : NSObject
	{
		public virtual void WillStartJob(UIPrintInteractionController printInteractionController) { }
		public virtual void DidFinishJob(UIPrintInteractionController printInteractionController) { }
		public virtual void WillDismissPrinterOptions(UIPrintInteractionController printInteractionController) { }
	}

	public class UIImagePickerController : UINavigationController { }

	public class UIImagePickerControllerDelegate : NSObject
	{
		public virtual void FinishedPickingImage(UIImagePickerController picker, UIImage image, NSDictionary editingInfo) { }
	}

	public class UIPickerView : UIView { }

	public class UIPickerViewModel : NSObject
	{
		public virtual void Selected(UIPickerView picker, int row, int component) { }
	}

	public class UIGestureRecognizer : NSObject { }
	public class UITapGestureRecognizer : UIGestureRecognizer { }
	public class UILongPressGestureRecognizer : UIGestureRecognizer { }
	public class UISwipeGestureRecognizer : UIGestureRecognizer { }

	public class UITabBar : UIView { }
}
