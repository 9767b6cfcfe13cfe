using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public class PrintSizeAction : UndoAwareDrawingValueAction<float>
	{
		readonly PrintSizeType printSizeType;

		public PrintSizeAction(PrintSizeType aType)
		{
			printSizeType = aType;
		}

		/// <summary>
		/// The print size is the size of the drawing's page; without a page it is 0.
		/// </summary>
		protected override float GetValue(DrawingFigure aFigure)
		{
			EWSize vSize = aFigure.PageSize;
			return vSize == null ? 0 : printSizeType == PrintSizeType.Width ? vSize.Width : vSize.Height;
		}

		/// <summary>
		/// The drawing takes a new page size with the one side changed.
		/// </summary>
		protected override void SetValueImpl(DrawingFigure aFigure, float aValue)
		{
			EWSize vSize = new EWSize(aFigure.PageSize ?? new EWSize());
			if (printSizeType == PrintSizeType.Width)
			{
				vSize.Width = aValue;
			}
			else
			{
				vSize.Height = aValue;
			}
			SetDrawingProperty((DrawingFigure aDrawing) => aDrawing.PageSize = vSize);
		}

		protected override void RegisterUndo(DrawingFigure aFigure, float aValue, UndoContext aContext)
		{
			RegisterUndoForDrawingProperty(new PropertyChange<EWSize>("Set Print Size", (DrawingFigure aDrawing) => aDrawing.PageSize, (DrawingFigure aDrawing, EWSize aSize) => aDrawing.PageSize = aSize));
		}
	}
}
