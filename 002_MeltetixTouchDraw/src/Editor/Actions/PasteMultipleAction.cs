/*
 * Pastes a set number of copies, each displaced by a set offset, in place of the single copy that
 * PasteAction makes.
 */
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public class PasteMultipleAction : PasteAction
	{
		int count = 1;
		/// <summary>
		/// Until OffsetX and OffsetY are set, the offsets are PASTE_OFFSET, and Count is 1.
		/// </summary>
		float offsetX = PASTE_OFFSET;
		float offsetY = PASTE_OFFSET;

		public PasteMultipleAction()
		{
		}

		public PasteMultipleAction(PasteDelegate aPasteDelegate, PasteEnabled aPasteEnabled) : base(
			aPasteDelegate, aPasteEnabled)
		{
		}

		public int Count
		{
			set => count = value;
		}

		public float OffsetX
		{
			// The stored offset is twice the given value: setting 5 gives a step of 10.
			set => offsetX = value * 2;
		}

		public float OffsetY
		{
			set => offsetY = value * 2;
		}

		/// <summary>
		/// Count copies, each displaced by the offset from the one before.
		/// </summary>
		protected override void Paste(DrawingView aDrawingView)
		{
			pasteDelegate(aDrawingView, offsetX, offsetY, count);
		}
	}
}
