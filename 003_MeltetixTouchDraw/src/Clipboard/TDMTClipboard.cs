/*
 * When Data is set, publishes the first clipboard item, a TDDrawing, to the general pasteboard in
 * two forms. One is the app's drawing bytes without empty layers. The other is a PNG of the
 * drawing, rendered in a new view sized to it.
 */
using System.Drawing;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using IxdeRia.Clipboard;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Loaders;
using IxdeRia.Core;
using System.Collections.Generic;
using System.Linq;
using Meltetix.MonoTouch.Util;

namespace Meltetix.TouchDraw.Clipboard {
	public class TDMTClipboard : DrawingClipboard {

		public override object Data {
			set {
				UIPasteboard clipboard = UIPasteboard.General;
				// The value assigned is not read; item 0 must be a TDDrawing or the cast throws.
				TDDrawing drawing = (TDDrawing) this.GetContentAt (0);
				TDDrawingView sketchView = new TDDrawingView(new RectangleF(0, 0, drawing.Width, drawing.Height));
				sketchView.DrawingView.Drawing = drawing;
				byte[] drawingData = drawing.ToDataExcluding(RemovableResourcesList());
				clipboard.SetData (NSData.FromArray (drawingData), TDClipboard.DRAWING_TYPE);
				// Include an image data
				UIImage image = MTUtil.ImageFromView(sketchView);
				// Setting Items replaces what SetData stored, leaving one pasteboard item that
				// carries both types, so a reader can take either the drawing bytes or the PNG.
				clipboard.Items = new NSDictionary[] { NSDictionary.FromObjectsAndKeys (
					new NSObject[] { NSData.FromArray (drawingData), image.AsPNG () },
					new NSObject[] { new NSString (TDClipboard.DRAWING_TYPE), new NSString (TDClipboard.IMAGE_TYPE) }) };
			}
		}

		/// <summary>
		/// The layers of the drawing copied that hold nothing: a paste gains nothing from them.
		/// </summary>
		private IList<Figure> RemovableResourcesList() {
			return ((TDDrawing) this.GetContentAt (0)).Layers.Where (vLayer => vLayer.Count == 0).Cast<Figure> ().ToList ();
		}
	}
}
