using System;
using System.Drawing;
using IxdeRia.Clipboard;
using MonoTouch.UIKit;
using MonoTouch.ImageIO;
using MonoTouch.CoreGraphics;
using Meltetix.Exceptions;
using IxdeRia.Core;
using IxdeRia.Text.Org;
using IxdeRia.Text.Org.Spi;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Editor.Editors.Figures;
using Meltetix.TouchDraw.Clipboard;
using Meltetix.TouchDraw.Loaders;
using IxdeRia.Core.TextEncoding;
using IxdeRia.Text;
using Meltetix.Reflection;
using IxdeRia.Core.Decoration;
using IxdeRia.Core.Creators;
using Meltetix.TouchDraw.Groupables.Decorations;
using IxdeRia.Core.Geometry;
using Meltetix.TouchDraw.Util;
using Meltetix.TouchDraw.Figures.Defaults;
using IxdeRia.Core.Styles;
using IxdeRia.Core.Styles.Spi;
using Meltetix.TouchDraw.Editor.Actions;
using Meltetix.TouchDraw.Loaders.Helpers;
using IxdeRia.Svg.Decoration.Url;
using Meltetix.CommonMonoTouch.Util;

namespace Meltetix.TouchDraw.Editor.Actions {
	/// <summary>
	/// Paste logic shared by editor actions: app drawings first, then system pasteboard formats.
	/// </summary>
	public static class TDMTClipboardUtils  {

		private static readonly string[] LOCAL_TYPES;

		private static readonly string[] SUPPORTED_TYPES;

		/// <summary>
		/// Pastes at an offset of count times the step, so repeated pastes cascade; with ox 10 and
		/// count 3 the copy moves 30 right.
		/// </summary>
		public static void PasteImpl(object aContext, float ox, float oy, int aCount) {
			DrawingClipboard clipboard = TDClipboard.PasteFromClipboard();
			if (clipboard.ContentCount > 0) {
				// load last content
				int last = clipboard.ContentCount - 1;
				object content = clipboard.GetContentAt(last);
				if (content is TDDrawing) {
					TDDrawing pasteDrawing = (TDDrawing) content;
					pasteDrawing.AssignNewIds();
					TDSketchView editorView = (TDSketchView) ((TDContext) aContext).EditorView;
					editorView.Selection.AppendSelectionAtOffset(pasteDrawing, (ox*aCount), (oy*aCount));
				} else if (content is string) {
					PasteText(aContext, TDClipboard.STRING_TYPE);
				}
				// clear clipboard
				clipboard.ContentCount = 0;
			} else {
				// Formats are tried richest first; only the first match is pasted, and nothing
				// happens if none matches.
				if (TDClipboard.HasImageIOImageType()) {
					PasteImageIOImage(aContext, TDClipboard.IMAGE_IO_IMAGE_TYPE);
				} else if (TDClipboard.HasImageType()) {
					PasteImage(aContext, TDClipboard.IMAGE_TYPE);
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
				}
			}
		}

		private static void PasteImageIOImage(object aContext, string aType) {
			object image = MonoTouchUtil.ToUIImage(TDClipboard.GetImageIOImageData(aType));
			if (image != null) {
				PasteImage(aContext, (UIImage) image);
			}
		}

		private static void PasteImage(object aContext, string aType) {
			object image = TDClipboard.GetImageData(aType);
			if (image != null) {
				PasteImage(aContext, (UIImage) image);
			}
		}

		/// <summary>
		/// Places a bitmap near the visible top-left and opens it in the image editor.
		/// </summary>
		private static void PasteImage(object aContext, UIImage vImage) {
			CGImage cgImage = vImage.CGImage;
			// Images without a CGImage are ignored.
			if (cgImage != null) { // bitmap image
				UIImage image = new UIImage(cgImage);
				TDSketchView editorView = (TDSketchView) ((TDContext) aContext).EditorView;
				PointF pos = editorView.TranslatePointFromSurfareToDrawing(new PointF(0, 0));
				if (image != null) {
					ImageFigure aImageFigure = new ImageFigure();
					aImageFigure.Rotation = 0;
					aImageFigure.Scale = 1.0f;

					// A 20 point inset keeps the picture off the visible edge.
					pos.X = (pos.X + 20);
					pos.Y = (pos.Y + 20);

					aImageFigure.LTPoint = new PointF(pos.X, pos.Y);
					aImageFigure.Image = image;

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
					SizeF size = new SizeF (width, height);
					aImageFigure.Size = size;
					TDImageEditor figureEditor = new TDImageEditor();
					figureEditor.Figure = aImageFigure;
					figureEditor.View = editorView;
					editorView.PickEditor (aImageFigure, figureEditor);
				}
			}
		}

		/// <summary>
		/// Builds a text figure from pasteboard text in the default font and opens it for editing.
		/// </summary>
		private static void PasteText(object aContext, string aType) {
			TDSketchView editorView = (TDSketchView) ((TDContext) aContext).EditorView;
			TDStyleSheetFactory factory = TDStyleSheetFactory.CreateInstance();
			StyleSheet textStyle = factory.CreateStyleSheet();
			// The first document line height is written as a percent; 1.2 becomes 120%.
			textStyle.SetStyle(StyleConstants.LINE_HEIGHT, editorView.DecoratedDrawing.Document.Settings.TextLineHeights[0]* 100 + "%");
			FontRegistry registry = FontRegistry.CreateInstance();
			Font font = registry.DefaultFont;
			int size = font.FontSize;
			// A font with no fixed size falls back to the ideal text size.
			if (size == FontConstants.FONT_SIZE_ANY) {
				size = TDSettings.TEXT_IDEAL_SIZE;
			}
			textStyle.SetStyle(StyleConstants.FONT_FAMILY, font.FontFamily);
			textStyle.SetStyle(StyleConstants.FONT_SIZE, size + "pt");
			textStyle.SetStyle(StyleConstants.FONT_WEIGHT, font.FontWeight.ToLower());

			TDStandardFiguresFactory standardFiguresFactory = TDStandardFiguresFactory.CreateInstance();
			TextFigure figure = (TextFigure) standardFiguresFactory.CreateTextFigure();
			TextBox textBox = new TextBox();
			// Moves the box down one font size so the first line sits inside the figure.
			textBox.Translate(0, size);
			Org text;
			// Plain strings are encoded directly; other formats go through the generic text
			// decoder.
			if (aType.Equals(TDClipboard.STRING_TYPE)) {
				text = OrgEncoding.Encode(TDClipboard.GetStringData(TDClipboard.STRING_TYPE), textStyle);
			} else {
				text = TextEncoding.CreateInstance().Encode(TDClipboard.GetTextData(aType), textStyle);
			}
			textBox.Text = text;
			TextModel textModel = new TextModel();
			textModel.Add(textBox);
			figure.Model = textModel;
			TDTextEditor textEditor = new TDTextEditor ();
			textEditor.TextFigure = figure;
			editorView.SelectText ((TextFigure) figure);
			textEditor.Edit(figure);
			editorView.ActivateTextEditor (textEditor);
		}
	}
}
