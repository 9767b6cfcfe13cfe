using IxdeRia.Actions;
using IxdeRia.Core;
using Meltetix.Undo;
using static Meltetix.TouchDraw.Figures.TDDrawing;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Undo-aware value action for a single margin, chosen by the margin type given at
	/// construction.
	/// </summary>
	public class MarginAction : UndoAwareDrawingValueAction<float>
	{
		readonly MarginType marginType;

		public MarginAction(MarginType aType)
		{
			marginType = aType;
		}

		protected override void SetValueImpl(DrawingFigure aFigure, float aValue)
		{
		}

		protected override void RegisterUndo(DrawingFigure aFigure, float aValue, UndoContext aContext)
		{
		}
	}
}
