using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas
{
	/// <summary>
	/// Undoable switch, applied to the drawing itself rather than the selection, that makes the
	/// canvas background transparent: its colour keeps its red, green and blue and takes an alpha
	/// of 0, or of 255 when switched off.
	/// </summary>
	public class SetBackgroundColorTransparentAction : UndoAwareDrawingValueAction<bool>
	{
		public SetBackgroundColorTransparentAction()
		{
		}

		protected override bool GetValue(DrawingFigure aFigure)
		{
			return aFigure.BackgroundColor.Color.A == 0;
		}

		protected override void SetValueImpl(DrawingFigure aFigure, bool aValue)
		{
			EWColor vColor = aFigure.BackgroundColor.Color;
			SetDrawingProperty((DrawingFigure aDrawing) => aDrawing.BackgroundColor = EWColor.FromArgb(aValue ? 0 : 255, vColor.R, vColor.G, vColor.B));
		}

		protected override void RegisterUndo(DrawingFigure aFigure, bool aValue, UndoContext aContext)
		{
			RegisterUndoForDrawingProperty(new PropertyChange<EWPaint>("Change Background Color", (DrawingFigure aDrawing) => aDrawing.BackgroundColor, (DrawingFigure aDrawing, EWPaint aPaint) => aDrawing.BackgroundColor = aPaint));
		}
	}
}
