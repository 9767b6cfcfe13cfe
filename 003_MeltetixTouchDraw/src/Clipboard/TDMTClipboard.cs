using System.Drawing;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using IxdeRia.Clipboard;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Loaders;
using Meltetix.Reflection;
using IxdeRia.Core.TextEncoding;
using IxdeRia.Core;
using Meltetix.Exceptions;

namespace Meltetix.TouchDraw.Clipboard {
	/// <summary>
	/// Puts the first clipboard content on the system pasteboard both as drawing data and as a
	/// rendered picture.
	/// </summary>
	public class TDMTClipboard : DrawingClipboard {

		public override object Data {
			set {
				UIPasteboard clipboard = UIPasteboard.General;
				// Assumes content zero is a TDDrawing; any other type fails this cast.
				TDDrawing drawing = (TDDrawing) this.GetContentAt (0);
				// An offscreen view the size of the drawing, used only to render the picture.
				TDSketchView sketchView = new TDSketchView(new RectangleF(0, 0, drawing.Width, drawing.Height));
				sketchView.DecoratedDrawing = drawing;
				byte[] drawingData = drawing.ToDataExcluding(RemovableResourcesList());
				clipboard.SetData (NSData.FromArray (drawingData), TDClipboard.DRAWING_TYPE);
				// Include an image data
				NSUrl fileURL = NSBundle.MainBundle.ResourceUrl.Append("WriteOnline",true);
				// Sets a resource home for the offscreen view before it is rendered to an image.
				sketchView.DrawingHome = fileURL;
				UIImage image = MTUtil.ImageFromView(sketchView);
				// The picture lets apps that do not read the drawing type still paste something.
				clipboard.Image = image;
			}
		}
	}
}
