using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Geometry;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Paste command; offset defaults to true in both the parameterless and the two-argument
	/// constructors.
	/// </summary>
	public class PasteAction : ContextualAction, ContextSensitive
	{
		readonly bool offset;
		readonly PasteDelegate pasteDelegate;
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

		public void Invoke(object context)
		{
		}
	}
}
