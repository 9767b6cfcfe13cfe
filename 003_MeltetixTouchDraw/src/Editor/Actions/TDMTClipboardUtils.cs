using System;
using System.Drawing;
using IxdeRia.Clipboard;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Clipboard;
using Meltetix.TouchDraw.Loaders;
using Meltetix.TouchDraw.Editor.Actions;

namespace Meltetix.TouchDraw.Editor.Actions {
	/// <summary>
	/// Paste logic shared by editor actions: app drawings first, then system pasteboard formats.
	/// </summary>
	public static class TDMTClipboardUtils  {

		private static readonly string[] LOCAL_TYPES;

		private static readonly string[] SUPPORTED_TYPES;

		/// <summary>
		/// Pastes count copies, each a further step on; with ox 10 and count 3 the copies move 10,
		/// 20 and 30 right.
		/// </summary>
		public static void PasteImpl(object aContext, float ox, float oy, int aCount) {
			DrawingClipboard clipboard = TDClipboard.PasteFromClipboard();
			if (clipboard.ContentCount > 0) {
				// load last content
				int last = clipboard.ContentCount - 1;
				object content = clipboard.GetContentAt(last);
				if (content is TDDrawing) {
					PasteDrawing(aContext, (TDDrawing) content, ox, oy, aCount);
				} else if (content is string) {
					PasteText(aContext, TDClipboard.STRING_TYPE);
				}
				// clear clipboard
				clipboard.ContentCount = 0;
			} else {
				// Formats are tried richest first; only the first match is pasted, and nothing
				// happens if none matches. The app's drawing comes first, then text, then images.
				if (TDClipboard.HasDrawingType()) {
					PasteDrawing(aContext, TDClipboard.GetDrawingData(), ox, oy, aCount);
				} else if (TDClipboard.HasURLType()) {
					PasteText(aContext, TDClipboard.URL_TYPE);
				} else if (TDClipboard.HasDataType()) {
					PasteText(aContext, TDClipboard.DATA_TYPE);
				} else if (TDClipboard.HasRTFDType()) {
					PasteText(aContext, TDClipboard.RTFD_TYPE);
				} else if (TDClipboard.HasRTFType()) {
					PasteText(aContext, TDClipboard.RTF_TYPE);
				} else if (TDClipboard.HasStringType()) {
					PasteText(aContext, TDClipboard.STRING_TYPE);
				} else if (TDClipboard.HasImageIOImageType()) {
					PasteImageIOImage(aContext, TDClipboard.IMAGE_IO_IMAGE_TYPE);
				} else if (TDClipboard.HasImageType()) {
					PasteImage(aContext, TDClipboard.IMAGE_TYPE);
				}
			}
		}

		/// <summary>
		/// Count copies of the drawing's figures, each with new ids and a further step on.
		/// </summary>
		private static void PasteDrawing(object aContext, TDDrawing pasteDrawing, float ox, float oy, int aCount) {
			TDDrawingView editorView = (TDDrawingView) ((TDDrawingViewDelegate) aContext).NativeView;
			for (int i = 1; i <= aCount; i++) {
				pasteDrawing.AssignNewIds();
				editorView.DrawingView.AppendSelectionAtOffset(pasteDrawing, (ox*i), (oy*i));
			}
		}

		private static void PasteImageIOImage(object aContext, string aType) {
			UIImage image = UIImage.LoadFromData(TDClipboard.GetImageIOImageData(aType));
			if (image != null) {
				PasteImage(aContext, image);
			}
		}

		private static void PasteImage(object aContext, string aType) {
			UIImage image = TDClipboard.GetImageData(aType);
			if (image != null) {
				PasteImage(aContext, image);
			}
		}

		/// <summary>
		/// Places a bitmap near the visible top-left and selects it.
		/// </summary>
		private static void PasteImage(object aContext, UIImage vImage) {
			CGImage cgImage = vImage.CGImage;
			// Images without a CGImage are ignored.
			if (cgImage != null) { // bitmap image
				UIImage image = new UIImage(cgImage);
				TDDrawingView editorView = (TDDrawingView) ((TDDrawingViewDelegate) aContext).NativeView;
				PointF pos = editorView.TranslatePointFromSurfareToDrawing(new PointF(0, 0));
				if (image != null) {
					System.IO.MemoryStream vData = new System.IO.MemoryStream();
					image.AsPNG().AsStream().CopyTo(vData);
					ImageFigure aImageFigure = new ImageFigure(vData.ToArray());

					// A 20 point inset keeps the picture off the visible edge.
					pos.X = (pos.X + 20);
					pos.Y = (pos.Y + 20);

					float maxWidth = editorView.Bounds.Size.Width * 0.8f;
					float maxHeight = editorView.Bounds.Size.Height * 0.8f;
					// Pixel size is divided by the screen scale to get points; 2048 pixels on a
					// scale-2 screen gives 1024.
					int width = (int) (image.Size.Width / UIScreen.MainScreen.Scale);
					int height = (int) (image.Size.Height / UIScreen.MainScreen.Scale);
					// Shrinks to fit 80 percent of the view, keeping aspect ratio by using the
					// smaller ratio; 2000 by 1000 in an 800 by 600 limit gives 800 by 400.
					if ((width > maxWidth) || (height > maxHeight)) {
						float hRatio = maxHeight / height;
						float wRatio = maxWidth / width;

						if (wRatio < hRatio) {
							width = (int) maxWidth;
							height = (int) (height * wRatio);
						} else {
							width = (int) (width * hRatio);
							height = (int) maxHeight;
						}
					}
					aImageFigure.SetBounds(new EWRectangle(pos.X, pos.Y, width, height));
					Insert(editorView, aImageFigure);
				}
			}
		}

		/// <summary>
		/// Builds a text figure from pasteboard text, near the visible top-left, and selects it.
		/// </summary>
		private static void PasteText(object aContext, string aType) {
			TDDrawingView editorView = (TDDrawingView) ((TDDrawingViewDelegate) aContext).NativeView;
			PointF pos = editorView.TranslatePointFromSurfareToDrawing(new PointF(0, 0));
			// Plain strings are taken as they are; other formats are read as text.
			string text = aType.Equals(TDClipboard.STRING_TYPE) ? TDClipboard.GetStringData(TDClipboard.STRING_TYPE) : TDClipboard.GetTextData(aType);
			RectangleFigure figure = new RectangleFigure(pos.X + 20, pos.Y + 20, 200, 50);
			figure.TextContent = text;
			Insert(editorView, figure);
		}

		/// <summary>
		/// The figure joins the drawing as the selection.
		/// </summary>
		private static void Insert(TDDrawingView aEditorView, Figure aFigure) {
			aEditorView.DrawingView.ClearSelection();
			aEditorView.DrawingView.Drawing.AddFigure(aFigure);
			aEditorView.DrawingView.AddSelection(aFigure);
		}
	}
}
