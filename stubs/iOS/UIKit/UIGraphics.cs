// Stand-in for MonoTouch.UIKit's drawing and device types: UIColor (RGBA components), UIFont
// (a point size; the family names of the fonts installed on this machine), UIImage (keeps its encoded bytes and its size, read from
// a PNG or JPEG header; no decoding), UIGraphics (the current recording CGContext; image and PDF
// contexts record too and give a blank image or PDF of their size, see ImageFiles), UIScreen and
// UIDevice (an iPad in portrait: 768 x 1024 points, scale 1), UIPasteboard (kept in memory; putting data on it replaces what it held),
// the keyboard notifications, UITouch and UIEvent (made with a location so that a test can touch
// a view), UIDocumentInteractionController (open-in: keeps the file's URL and the menu presented), the print
// controller (one printer, a folder: ~/Printer), and the tab bar, a type the app only names.
// The pickers, gesture recognizers and the slider are in UIPickers.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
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

		/// <summary>The font families the device has: those iOS ships.</summary>
		public static string[] FamilyNames
		{
			get { return SixLabors.Fonts.SystemFonts.Families.Select(_ => _.Name).Distinct().ToArray(); }
		}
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

		public NSData AsPNG() { return NSData.FromArray(CGImage.Encode(false)); }
		public NSData AsJPEG() { return NSData.FromArray(CGImage.Encode(true)); }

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

		/// <summary>A context drawn off screen: an image of Size, or the pages of a PDF document written into Pdf.</summary>
		private class OffscreenContext : CGContext
		{
			public SizeF Size;
			public NSMutableData Pdf;
			public readonly List<int> PageStarts = new List<int>();
		}

		public static void BeginImageContext(SizeF aSize)
		{
			PushContext(new OffscreenContext { Size = aSize });
		}

		/// <summary>The image of what was drawn so far, of the context's size in whole pixels.</summary>
		public static UIImage GetImageFromCurrentImageContext()
		{
			var vContext = GetCurrentContext() as OffscreenContext;
			if (vContext == null || vContext.Pdf != null)
				return null;
			return new UIImage(CGImage.FromDrawing((int)Math.Ceiling(vContext.Size.Width), (int)Math.Ceiling(vContext.Size.Height), vContext.Calls.ToArray()));
		}

		public static void EndImageContext()
		{
			PopContext();
		}

		/// <summary>Starts a PDF document of pages aBounds in size; EndPDFContent writes it into aData.</summary>
		public static void BeginPDFContext(NSMutableData aData, RectangleF aBounds, NSDictionary aDocumentInfo)
		{
			PushContext(new OffscreenContext { Size = aBounds.Size, Pdf = aData });
		}

		public static void BeginPDFPage()
		{
			var vContext = (OffscreenContext)GetCurrentContext();
			vContext.PageStarts.Add(vContext.Calls.Count);
		}

		public static void EndPDFContent()
		{
			var vContext = (OffscreenContext)GetCurrentContext();
			PopContext();
			var vPages = new List<string[]>();
			for (int i = 0; i < vContext.PageStarts.Count; i++) {
				int vEnd = i + 1 < vContext.PageStarts.Count ? vContext.PageStarts[i + 1] : vContext.Calls.Count;
				vPages.Add(vContext.Calls.Skip(vContext.PageStarts[i]).Take(vEnd - vContext.PageStarts[i]).ToArray());
			}
			vContext.Pdf.Bytes = ImageFiles.Pdf(vContext.Size.Width, vContext.Size.Height, vPages);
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

		/// <summary>An image is kept as PNG data, a string as UTF-8 text, as on iOS.</summary>
		public UIImage Image
		{
			get { NSData vData = DataForPasteboardType("public.png"); return vData == null ? null : UIImage.LoadFromData(vData); }
			set { SetData(value.AsPNG(), "public.png"); }
		}

		public string String
		{
			get { NSData vData = DataForPasteboardType("public.utf8-plain-text"); return vData == null ? null : System.Text.Encoding.UTF8.GetString(vData.Bytes); }
			set { SetData(NSData.FromArray(System.Text.Encoding.UTF8.GetBytes(value)), "public.utf8-plain-text"); }
		}

		/// <summary>As on iOS, putting data on the pasteboard replaces all that it held.</summary>
		public void SetData(NSData aData, string aType)
		{
			lock (items) { items.Clear(); items[aType] = aData; }
		}

		/// <summary>Replaces all that the pasteboard held; each dictionary maps types to data.</summary>
		public NSDictionary[] Items
		{
			set {
				lock (items) {
					items.Clear();
					foreach (NSDictionary vItem in value)
						foreach (NSObject vType in vItem.Keys)
							items[vType.ToString()] = (NSData) vItem[vType];
				}
			}
		}

		public NSData DataForPasteboardType(string aType)
		{
			NSData vData;
			lock (items) return items.TryGetValue(aType, out vData) ? vData : null;
		}

		public bool Contains(string[] aTypes)
		{
			lock (items) return Array.Exists(aTypes, items.ContainsKey);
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
		public static UIDocumentInteractionController FromUrl(NSUrl aUrl) { return new UIDocumentInteractionController { Url = aUrl }; }

		/// <summary>The open-in menu last presented, as the user sees it.</summary>
		public static UIDocumentInteractionController Presented { get; private set; }

		/// <summary>The file handed over.</summary>
		public NSUrl Url { get; private set; }

		/// <summary>Shows the open-in menu for the file; true, as there is an app to open it.</summary>
		public bool PresentOpenInMenu(UIBarButtonItem aItem, bool aAnimated) { Presented = this; return true; }
	}

	public enum UIPrintInfoOutputType { General, Photo, Grayscale }

	public class UIPrintInfo : NSObject
	{
		public static UIPrintInfo PrintInfo { get { return new UIPrintInfo(); } }

		public string JobName { get; set; }
		public UIPrintInfoOutputType OutputType { get; set; }
	}

	public delegate void UIPrintInteractionCompletionHandler(UIPrintInteractionController printInteractionController, bool completed, NSError error);

	/// <summary>
	/// The device has one printer, a folder: presenting the controller is as the user tapping Print
	/// at once; the item's bytes are written to ~/Printer under the job's name.
	/// </summary>
	public class UIPrintInteractionController : NSObject
	{
		private static readonly UIPrintInteractionController shared = new UIPrintInteractionController();

		public static UIPrintInteractionController SharedPrintController { get { return shared; } }

		public UIPrintInfo PrintInfo { get; set; }
		public UIPrintInteractionControllerDelegate Delegate { get; set; }
		public NSObject PrintingItem { get; set; }

		public bool Present(bool aAnimated, UIPrintInteractionCompletionHandler aCompletion)
		{
			NSError vError = null;
			if (Delegate != null)
				Delegate.WillDismissPrinterOptions(this);
			if (Delegate != null)
				Delegate.WillStartJob(this);
			try {
				string vFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Printer");
				Directory.CreateDirectory(vFolder);
				File.WriteAllBytes(Path.Combine(vFolder, PrintInfo != null && PrintInfo.JobName != null ? PrintInfo.JobName : "Untitled"), ((NSData)PrintingItem).Bytes);
			} catch (Exception vException) {
				vError = new NSError(vException.Message);
			}
			if (Delegate != null)
				Delegate.DidFinishJob(this);
			if (aCompletion != null)
				aCompletion(this, vError == null, vError);
			return true;
		}
	}

	public class UIPrintInteractionControllerDelegate : NSObject
	{
		public virtual void WillStartJob(UIPrintInteractionController printInteractionController) { }
		public virtual void DidFinishJob(UIPrintInteractionController printInteractionController) { }
		public virtual void WillDismissPrinterOptions(UIPrintInteractionController printInteractionController) { }
	}

	public class UITabBar : UIView { }
}
