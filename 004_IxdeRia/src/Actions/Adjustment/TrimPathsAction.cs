using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	/// <summary>
	/// Trims lines and paths at the points where the selected figures cross.
	/// </summary>
	public class TrimPathsAction : UndoAwareSelectionAction
	{
		public TrimPathsAction()
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
		}

		private void HandleTwoLines(StandardLineFigure aFigure1, StandardLineFigure aFigure2)
		{
		}

		/// <summary>
		/// If aTrimFirstOnly is true, only the first line is trimmed.
		/// </summary>
		private void HandleTwoLines(StandardLineFigure aFigure1, StandardLineFigure aFigure2, bool aTrimFirstOnly)
		{
		}

		/// <summary>
		/// Cuts the line at the given intersection point.
		/// </summary>
		private void TrimLineFigure(StandardLineFigure aFigure, EWPoint vIntersection)
		{
		}

		private void HandleLineAndPath(StandardLineFigure aFigure1, PathLineFigure aFigure2)
		{
		}

		/// <summary>
		/// If aPathOnly is true, only the path figure is trimmed.
		/// </summary>
		private void HandleLineAndPath(StandardLineFigure aFigure1, PathLineFigure aFigure2, bool aPathOnly)
		{
		}

		private void HandleLineAndPath(StandardLineFigure aFigure1, EWPath aPath)
		{
		}

		/// <summary>
		/// vSegment is the index of the path segment that holds the intersection.
		/// </summary>
		private void TrimPathFigure(PathLineFigure aFigure, EWPoint vIntersection, int vSegment)
		{
		}

		private void HandleTwoPaths(PathLineFigure aFigure1, PathLineFigure aFigure2)
		{
		}

		private void HandleTwoPaths(PathLineFigure aFigure1, EWPath aPath)
		{
		}
	}
}
