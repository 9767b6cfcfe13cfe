/*
 * Copies the current selection to the app clipboard. Selected figures go as a drawing whose ids
 * are renewed. With no figures selected, the view's text selection goes instead. If there is no
 * text selection either, all text is selected and copied. Each path builds a new DrawingClipboard
 * holding one item and hands it to TDClipboard.CopyToClipboard.
 */
using System;
using System.IO;
using Meltetix.Actions;
using IxdeRia.Clipboard;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Figures;
using Meltetix.Util;
using System.Collections.Generic;
using Meltetix.Exceptions;
using Meltetix.TouchDraw.Util;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Clipboard {

	public class SaveClipboard : ContextualAction, ContextSensitive {

		public void Invoke(object context) {
			// The context must be a TDDrawingViewDelegate whose native view is a TDDrawingView, or
			// the casts throw.
			TDDrawingView sketchView = (TDDrawingView)((TDDrawingViewDelegate) context).NativeView;
			if (sketchView.DrawingView.SelectionCount > 0) {
				TDDrawing drawing = sketchView.DrawingView.ToDrawing();
				ConvertToSharableClipFormat(drawing);
				DrawingClipboard clipboard = new DrawingClipboard();
				clipboard.AddContent(drawing);
				TDClipboard.CopyToClipboard(clipboard);
			} else if (sketchView.DrawingView.SelectionCount == 0) {
				string textSelection = sketchView.TextSelection;
				if (textSelection != null && textSelection.Length > 0) {
					DrawingClipboard clipboard = new DrawingClipboard();
					clipboard.AddContent(textSelection);
					TDClipboard.CopyToClipboard(clipboard);
				} else {
					// With no text selected, everything in the text editor is selected and read
					// back; an empty result raises a warning for the user instead of copying.
					sketchView.TextEditSelectAll();
					string selection = sketchView.TextSelection;
					if (selection == null || selection.Length == 0) {
						throw new GeneralWarningException(T._("Please, first select some text.."));
					} else {
						sketchView.TextEditSelectAll();
						DrawingClipboard clipboard = new DrawingClipboard();
						clipboard.AddContent(selection);
						TDClipboard.CopyToClipboard(clipboard);
					}
				}
			}
		}

		/// <summary>
		/// Gives the copied drawing's figures new ids, so that a pasted copy is not taken for its
		/// original.
		/// </summary>
		public void ConvertToSharableClipFormat(TDDrawing drawing) {
			drawing.AssignNewIds();
		}
	}
}
