using IxdeRia.Actions;
using IxdeRia.Core;
using Meltetix.Undo;
using static Meltetix.TouchDraw.Figures.TDDrawing;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public class PrintSizeAction : UndoAwareDrawingValueAction<float>
	{
		readonly PrintSizeType printSizeType;

		public PrintSizeAction(PrintSizeType aType)
		{
			printSizeType = aType;
		}

		protected override void SetValueImpl(DrawingFigure aFigure, float aValue)
		{
		}

		protected override void RegisterUndo(DrawingFigure aFigure, float aValue, UndoContext aContext)
		{
		}
	}
}
