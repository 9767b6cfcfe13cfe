using System.Linq;
using Meltetix.Actions;
using IxdeRia.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Pastes style only, using delegates that check for and read a local-type clipboard clip.
	/// </summary>
	public class PasteStyleAction : ContextualAction, ContextSensitive
	{
		readonly ClipboardContainsLocalType clipboardContainsLocalType;
		readonly ClipboardContentsAsLocalType clipboardContentsAsLocalType;

		public PasteStyleAction()
		{
		}

		public PasteStyleAction(ClipboardContainsLocalType aCheck, ClipboardContentsAsLocalType aGetClip)
		{
			clipboardContainsLocalType = aCheck;
			clipboardContentsAsLocalType = aGetClip;
		}

		/// <summary>
		/// Pastes the style when the clipboard holds a clip of figures.
		/// </summary>
		public void Invoke(object context)
		{
			if (clipboardContainsLocalType())
			{
				PasteStyleImpl((DrawingView) context);
			}
		}

		/// <summary>
		/// Gives each selected figure the style of the first figure of the clip, as one undo step.
		/// </summary>
		public void PasteStyleImpl(DrawingView drawingView)
		{
			Figure vSource = clipboardContentsAsLocalType().Figures.FirstOrDefault();
			if (vSource != null)
			{
				UndoAwareSelectionAction.InOneStep(drawingView, () => {
					foreach (Figure vTarget in drawingView.SelectedFigures.ToList())
					{
						ApplyStyleTo(vTarget, vSource);
					}
				});
			}
		}

		/// <summary>
		/// Copies style from the source figure to the target figure: fill, stroke, shadow, opacity,
		/// blend mode and the look of the text, as far as both figures have them. The text itself
		/// and the geometry stay.
		/// </summary>
		public static void ApplyStyleTo(Figure target, Figure sourceFigure)
		{
			if (target is Filled && sourceFigure is Filled)
			{
				((Filled) target).CopyFillAttributesFrom((Filled) sourceFigure);
			}
			if (target is Stroked && sourceFigure is Stroked)
			{
				((Stroked) target).CopyStrokeAttributesFrom((Stroked) sourceFigure);
			}
			if (target is Shadowed && sourceFigure is Shadowed)
			{
				((Shadowed) target).CopyShadowAttributesFrom((Shadowed) sourceFigure);
			}
			if (target is Opaque && sourceFigure is Opaque)
			{
				((Opaque) target).CopyOpacityAttributesFrom((Opaque) sourceFigure);
			}
			if (target is Blendable && sourceFigure is Blendable)
			{
				((Blendable) target).CopyBlendableAttributesFrom((Blendable) sourceFigure);
			}
			Textual vText = target as Textual;
			Textual vSourceText = sourceFigure as Textual;
			if (vText != null && vSourceText != null)
			{
				vText.FontName = vSourceText.FontName;
				vText.FontSize = vSourceText.FontSize;
				vText.TextFontColor = vSourceText.TextFontColor;
				vText.Margin = vSourceText.Margin;
				vText.HorizontalAlignment = vSourceText.HorizontalAlignment;
				vText.VerticalAlignment = vSourceText.VerticalAlignment;
			}
			target.Invalidate();
		}
	}
}
