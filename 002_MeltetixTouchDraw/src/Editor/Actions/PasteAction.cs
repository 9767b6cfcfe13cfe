using Meltetix.Actions;
using IxdeRia.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Paste command; offset defaults to true in both the parameterless and the two-argument
	/// constructors.
	/// </summary>
	public class PasteAction : ContextualAction, ContextSensitive
	{
		/// <summary>
		/// How far a paste is displaced across and down, in drawing units, when offset is set.
		/// </summary>
		internal const float PASTE_OFFSET = 10;

		readonly bool offset;
		protected readonly PasteDelegate pasteDelegate;
		readonly PasteEnabled pasteEnabled;

		public PasteAction()
		{
			offset = true;
		}

		public PasteAction(PasteDelegate aPasteDelegate, PasteEnabled aPasteEnabled) :
			this(aPasteDelegate, aPasteEnabled, true)
		{
		}

		/// <summary>
		/// offset chooses whether pasted figures are displaced from their source position.
		/// </summary>
		public PasteAction(PasteDelegate aPasteDelegate, PasteEnabled aPasteEnabled, bool aOffset)
		{
			pasteDelegate = aPasteDelegate;
			pasteEnabled = aPasteEnabled;
			offset = aOffset;
		}

		/// <summary>
		/// Pastes into the drawing view, as one undo step, when the clipboard holds something it
		/// can paste.
		/// </summary>
		public void Invoke(object context)
		{
			DrawingView vView = (DrawingView) context;
			if (GetEnabled(vView))
			{
				UndoAwareSelectionAction.InOneStep(vView, () => Paste(vView));
			}
		}

		public bool GetEnabled(object context)
		{
			return pasteEnabled((DrawingView) context);
		}

		/// <summary>
		/// One copy, displaced by PASTE_OFFSET across and down when offset is set.
		/// </summary>
		protected virtual void Paste(DrawingView aDrawingView)
		{
			float vOffset = offset ? PASTE_OFFSET : 0;
			pasteDelegate(aDrawingView, vOffset, vOffset, 1);
		}
	}
}
