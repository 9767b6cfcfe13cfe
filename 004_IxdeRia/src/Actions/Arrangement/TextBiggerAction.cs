using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Arrangement
{
	/// <summary>
	/// Undoable action that makes the text of the selected figures bigger.
	/// </summary>
	public class TextBiggerAction : UndoAwareSelectionAction
	{
		public TextBiggerAction()
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
		}
	}
}
