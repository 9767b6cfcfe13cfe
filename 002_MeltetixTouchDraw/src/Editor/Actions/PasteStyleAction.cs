using Meltetix.Actions;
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

		public void Invoke(object context)
		{
		}

		public void PasteStyleImpl(DrawingView drawingView)
		{
		}

		/// <summary>
		/// Copies style from the source figure to the target figure.
		/// </summary>
		public static void ApplyStyleTo(Figure target, Figure sourceFigure)
		{
		}
	}
}
