using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Extensions.Optimizing;
using IxdeRia.Utils;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	/// <summary>
	/// Undoable action that joins the selected figures into one compound path.
	/// </summary>
	public class MakeCompoundPathAction : UndoAwareSelectionAction
	{
		public MakeCompoundPathAction()
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
		}
	}
}
