/*
 * Reads and changes one side of a drawing's margins, chosen by the margin type passed in at
 * construction. A change builds new insets that differ in that one side and sets them on the
 * drawing as a whole, and the undo record also covers the whole margins.
 */
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;
using Meltetix.TouchDraw.Figures;
using Meltetix.Undo;
using static Meltetix.TouchDraw.Figures.TDDrawing;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public class MarginAction : UndoAwareDrawingValueAction<float>
	{
		readonly MarginType marginType;

		public MarginAction(MarginType aType)
		{
			marginType = aType;
		}

		/// <summary>
		/// Top, Left and Bottom are matched; every other margin type reads the right margin.
		/// </summary>
		protected override float GetValue(DrawingFigure aFigure)
		{
			EWInsets vMargins = ((TDDrawing) aFigure).Margins;
			switch (marginType)
			{
				case MarginType.Top:
					return vMargins.Top;
				case MarginType.Left:
					return vMargins.Left;
				case MarginType.Bottom:
					return vMargins.Bottom;
				default:
					return vMargins.Right;
			}
		}

		/// <summary>
		/// The drawing takes new margins with the one margin changed.
		/// </summary>
		protected override void SetValueImpl(DrawingFigure aFigure, float aValue)
		{
			// The drawing's own insets object is not edited here: a new one is built from it and
			// then assigned.
			EWInsets vMargins = new EWInsets(((TDDrawing) aFigure).Margins);
			switch (marginType)
			{
				case MarginType.Top:
					vMargins.Top = aValue;
					break;
				case MarginType.Left:
					vMargins.Left = aValue;
					break;
				case MarginType.Bottom:
					vMargins.Bottom = aValue;
					break;
				// Every margin type other than Top, Left and Bottom sets the right margin.
				default:
					vMargins.Right = aValue;
					break;
			}
			SetDrawingProperty((DrawingFigure aDrawing) => ((TDDrawing) aDrawing).Margins = vMargins);
		}

		protected override void RegisterUndo(DrawingFigure aFigure, float aValue, UndoContext aContext)
		{
			// The change is recorded through a getter and setter pair for the whole margins, under
			// the name "Set Margin", so undo brings back all four sides together.
			RegisterUndoForDrawingProperty(new PropertyChange<EWInsets>("Set Margin", (DrawingFigure aDrawing) => ((TDDrawing) aDrawing).Margins, (DrawingFigure aDrawing, EWInsets aMargins) => ((TDDrawing) aDrawing).Margins = aMargins));
		}
	}
}
