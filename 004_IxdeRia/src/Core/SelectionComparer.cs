namespace IxdeRia.Core
{
	/// <summary>
	/// Orders figures for selection work. A shared instance exists for static sorting.
	/// </summary>
	public class SelectionComparer : global::System.Collections.Generic.IComparer<Figure>
	{
		private static readonly SelectionComparer INSTANCE;

		private readonly bool reverse;

		/// <summary>
		/// Not readonly, because the Drawing setter replaces it after construction.
		/// </summary>
		private DrawingFigure drawingFigure;

		public SelectionComparer(DrawingFigure drawingFigure, bool reverse)
		{
		}

		public SelectionComparer()
		{
		}

		public DrawingFigure Drawing
		{
			set
			{
			}
		}

		/// <summary>
		/// Sorts the given list in place against the given drawing.
		/// </summary>
		public static void Sort(global::System.Collections.Generic.List<Figure> aFigureList, DrawingFigure aDrawing)
		{
		}

		static SelectionComparer()
		{
		}
	}
}
