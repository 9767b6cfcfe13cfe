/*
 * Pastes each drawing held by the app clipboard into the drawing view reached through the context,
 * then sets the clipboard's content count to zero; text items are only logged, and a null
 * clipboard is logged as an unsupported format.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Clipboard;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Figures;
using Meltetix.Util;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Clipboard {
	public class RestoreClipboard : ContextualAction, ContextSensitive {

		public void Invoke(object context) {
			DrawingClipboard clipboard = TDClipboard.PasteFromClipboard ();
			if (clipboard != null) {
				int i = 0;
				while (i < clipboard.ContentCount) {
					object content = clipboard.GetContentAt (i);
					if (content is TDDrawing) {
						// The context must be a TDDrawingViewDelegate whose native view is a
						// TDDrawingView, or the casts throw; they are only reached when a drawing
						// is found.
						TDDrawingView sketchView = (TDDrawingView)((TDDrawingViewDelegate) context).NativeView;
						((TDDrawing) content).AssignNewIds();
						sketchView.DrawingView.AppendSelectionAtOffset((TDDrawing) content, 0, 0);
					} else if (content is String) {
						Console.WriteLine("String content not supported during restore.");
					}
					i++;
				}
				clipboard.ContentCount = 0;
			} else {
				Console.WriteLine("Unsupported clipboard format.");
			}
		}
	}
}
