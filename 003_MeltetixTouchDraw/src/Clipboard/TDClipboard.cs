using System.IO;
using System.Text;
using IxdeRia.Clipboard;
using IxdeRia.Persistence;
using Meltetix.TouchDraw.Figures;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Clipboard {
	/// <summary>
	/// The app's clipboard, whose content also goes on the system pasteboard, and the pasteboard
	/// types the app pastes from other apps.
	/// </summary>
	public static class TDClipboard {
		public const string DRAWING_TYPE = "com.meltetix.drawing";
		public const string STRING_TYPE = "public.utf8-plain-text";
		public const string IMAGE_TYPE = "public.png";
		public const string IMAGE_IO_IMAGE_TYPE = "public.jpeg";
		public const string URL_TYPE = "public.url";
		public const string DATA_TYPE = "public.data";
		public const string RTFD_TYPE = "com.apple.flat-rtfd";
		public const string RTF_TYPE = "public.rtf";

		private static readonly DrawingClipboard clipboard = new TDMTClipboard ();

		/// <summary>
		/// The app's clipboard, with what was copied last.
		/// </summary>
		public static DrawingClipboard PasteFromClipboard () {
			return clipboard;
		}

		/// <summary>
		/// The clip's content replaces the app clipboard's and goes on the system pasteboard.
		/// </summary>
		public static void CopyToClipboard (DrawingClipboard aClip) {
			clipboard.ContentCount = 0;
			for (int i = 0; i < aClip.ContentCount; i++)
				clipboard.AddContent (aClip.GetContentAt (i));
			// Text goes on the pasteboard as text, a drawing as a drawing and its picture.
			if (clipboard.GetContentAt (0) is string)
				UIPasteboard.General.String = (string) clipboard.GetContentAt (0);
			else
				clipboard.Data = aClip;
		}

		public static bool HasDrawingType () { return Has (DRAWING_TYPE); }
		public static bool HasImageIOImageType () { return Has (IMAGE_IO_IMAGE_TYPE); }
		public static bool HasImageType () { return Has (IMAGE_TYPE); }
		public static bool HasURLType () { return Has (URL_TYPE); }
		public static bool HasDataType () { return Has (DATA_TYPE); }
		public static bool HasRTFDType () { return Has (RTFD_TYPE); }
		public static bool HasRTFType () { return Has (RTF_TYPE); }
		public static bool HasStringType () { return Has (STRING_TYPE); }

		private static bool Has (string aType) {
			return UIPasteboard.General.Contains (new[] { aType });
		}

		/// <summary>
		/// The drawing the pasteboard keeps, as a copy put it there.
		/// </summary>
		public static TDDrawing GetDrawingData () {
			return (TDDrawing) new StreamingBinaryPersistenceManager (new TDAppContext ().AddFigureTypes ().TypeMappings).Read (UIPasteboard.General.DataForPasteboardType (DRAWING_TYPE).AsStream ());
		}

		public static NSData GetImageIOImageData (string aType) {
			return UIPasteboard.General.DataForPasteboardType (aType);
		}

		public static UIImage GetImageData (string aType) {
			return UIImage.LoadFromData (UIPasteboard.General.DataForPasteboardType (aType));
		}

		public static string GetStringData (string aType) {
			return UIPasteboard.General.String;
		}

		/// <summary>
		/// The text the pasteboard keeps as the type, read as UTF-8.
		/// </summary>
		public static string GetTextData (string aType) {
			using (StreamReader vReader = new StreamReader (UIPasteboard.General.DataForPasteboardType (aType).AsStream (), Encoding.UTF8))
				return vReader.ReadToEnd ();
		}
	}
}
