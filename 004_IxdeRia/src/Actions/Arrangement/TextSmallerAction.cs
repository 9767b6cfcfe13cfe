using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Arrangement
{
	/// <summary>
	/// Undoable action that makes the text of the selected figures smaller.
	/// </summary>
	public class TextSmallerAction : UndoAwareSelectionAction
	{
		public TextSmallerAction()
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
		}
	}
}
