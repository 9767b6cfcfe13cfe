using System;
using System.IO;
using Meltetix.Actions;
using IxdeRia.Clipboard;
using IxdeRia.Core.Decoration;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Figures;
using Meltetix.Util;
using System.Collections.Generic;
using Meltetix.Exceptions;
using Meltetix.TouchDraw.Util;
using MonoTouch.UIKit;
using MonoTouch.ImageIO;
using MonoTouch.CoreGraphics;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;
using IxdeRia.Core;
using IxdeRia.Text.Org;
using Meltetix.TouchDraw.Groupables.Decorations;
using Meltetix.CommonMonoTouch.Util;

namespace Meltetix.TouchDraw.Clipboard {

	/// <summary>
	/// Copies the current shape selection, or else selected text, to the system clipboard.
	/// </summary>
	public class SaveClipboard : ContextualAction, ContextSensitive {

		public void Invoke(object context) {
			TDSketchView sketchView = (TDSketchView)((TDContext) context).EditorView;
			if (sketchView.DecoratedSelection.SelectedCount > 0) {
				// A shape selection takes priority over any text selection.
				TDDrawing drawing = sketchView.Selection.ToDrawing();
				ConvertToSharableClipFormat(drawing);
				DrawingClipboard clipboard = new DrawingClipboard();
				clipboard.AddContent(drawing);
				TDClipboard.CopyToClipboard(clipboard);
			} else if (sketchView.DecoratedSelection.IsSelectionEmpty) {
				string textSelection = sketchView.TextSelection;
				if (textSelection != null && textSelection.Length > 0) {
					DrawingClipboard clipboard = new DrawingClipboard();
					clipboard.AddContent(textSelection);
					TDClipboard.CopyToClipboard(clipboard);
				} else {
					// With no text selected, selects all text in the active editor and copies that
					// instead.
					sketchView.TextEditSelectAll();
					string selection = sketchView.TextSelection;
					if (selection == null || selection.Length == 0) {
						// Reached only when the editor holds no text at all after select-all.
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
		/// Rewrites the copied drawing so it no longer depends on the source document's shared
		/// decorations, shared styles or image files.
		/// </summary>
		public void ConvertToSharableClipFormat(TDDrawing drawing) {
			// Make shared decorations explicit
			IList<Decoratable> decoratables = drawing.SelectedFiguresByType(typeof(Decoratable));
			int i = 0;
			while (i < decoratables.Count) {
				IList<Decoration> decorations = ((Decoratable) decoratables[i]).Decorations;
				int idx = 0;
				while (idx < decorations.Count) {
					Decoration decoration = decorations[idx];
					if (decoration is SharedDecoration) {
						SharedDecoration sharedDecoration = (SharedDecoration) decoration;
						((Decoratable) decoratables[i]).SetDecoration(sharedDecoration.BoundDecoration.CloneDecoration());
					}
					idx++;
				}
				i++;
			}
			// Make shared text styles explicit
			IList<Org> org = drawing.CollectOrgs();
			int idx_ = 0;
			while (idx_ < org.Count) {
				Org orgI = (Org) org[idx_];
				int count = orgI.NumberOfPositions;
				// Slots whose source sheet is null stay null, so SetSheet below writes null back
				// for those positions.
				StyleSheet[] style = new StyleSheet[count];
				int cnt = 0;
				while (cnt < count) {
					StyleSheet sheet = orgI.GetSheet (cnt);
					if (sheet != null) {
						style[cnt] = (StyleSheet) sheet.CloneStyleSheet ();
						// Each sheet is cloned and cleaned before any position is replaced, so
						// edits never touch the source document's sheets.
						CleanupSheet (style[cnt]);
					}
					cnt++;
				}
				int cnt_ = 0;
				while (cnt_ < count) {
					orgI.SetSheet (cnt_, style[cnt_]);
					cnt_++;
				}
				idx_++;
			}
			// Convert image filenames to base64 strings.
			IList<ImageFigure> imageFigures = drawing.SelectedFiguresByType<ImageFigure>();
			foreach (ImageFigure img in imageFigures) {
				if (img.Url != null) {
					// Image urls are relative to the source document file, which a paste target
					// cannot resolve.
					string filename = TDDocument.AbsolutePathToImage(drawing.Document.File, img.Url);
					UIImage image = UIImage.FromFile(filename);
					if (image != null) {
						// Inlines the picture as base64 PNG so the clip carries the image itself.
						string base64Str = MonoTouchUtil.ToBase64String(image, MonoTouchUtil.PNG_MIME);
						img.ImageBytes = base64Str;
					} else {
						// A missing or unreadable file leaves the figure with no image data.
						img.ImageBytes = null;
					}
				}
			}
		}
	}
}
