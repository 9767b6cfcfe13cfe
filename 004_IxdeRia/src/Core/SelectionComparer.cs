/*
 * Orders figures by their place in the drawing's AllFigures list. Sort reuses one static instance
 * built by the parameterless constructor, so it never reverses, and sets its drawing before each
 * sort of the list in place.
 */
namespace IxdeRia.Core
{
	public class SelectionComparer : global::System.Collections.Generic.IComparer<Figure>
	{
		private static readonly SelectionComparer INSTANCE;

		private readonly bool reverse;

		private DrawingFigure drawingFigure;

		public SelectionComparer(DrawingFigure drawingFigure, bool reverse)
		{
			this.drawingFigure = drawingFigure;
			this.reverse = reverse;
		}

		public SelectionComparer()
		{
		}

		public DrawingFigure Drawing
		{
			set
			{
				drawingFigure = value;
			}
		}

		/// <summary>
		/// Orders figures as the drawing draws them, back to front; reversed when reverse is set.
		/// </summary>
		public int Compare(Figure aFigure1, Figure aFigure2)
		{
			// The list is rebuilt for every comparison. A figure not in the drawing gets index -1,
			// so it sorts first, or last when reversed.
			global::System.Collections.Generic.List<Figure> vOrder = global::System.Linq.Enumerable.ToList(drawingFigure.AllFigures);
			int vResult = vOrder.IndexOf(aFigure1).CompareTo(vOrder.IndexOf(aFigure2));
			return reverse ? -vResult : vResult;
		}

		public static void Sort(global::System.Collections.Generic.List<Figure> aFigureList, DrawingFigure aDrawing)
		{
			INSTANCE.Drawing = aDrawing;
			aFigureList.Sort(INSTANCE);
		}

		static SelectionComparer()
		{
			INSTANCE = new SelectionComparer();
		}
	}
}
