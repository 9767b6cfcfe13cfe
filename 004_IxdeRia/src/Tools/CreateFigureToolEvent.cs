using IxdeRia.Core;

namespace IxdeRia.Tools
{
	/// <summary>
	/// The DONE event of a creating tool, with the figure it made.
	/// </summary>
	public class CreateFigureToolEvent : ToolEvent
	{
		/// <summary>
		/// Readonly, so the event carries the same figure for its whole life.
		/// </summary>
		private readonly Figure figure;

		public CreateFigureToolEvent(Figure aFigure) : base(ToolEventType.DONE)
		{
			figure = aFigure;
		}
		
		public Figure Figure
		{
			get { return figure; }
		}
	}
}
