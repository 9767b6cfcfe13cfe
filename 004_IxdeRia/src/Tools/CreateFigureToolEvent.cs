using IxdeRia.Core;

namespace IxdeRia.Tools
{
	public class CreateFigureToolEvent : ToolEvent
	{
		/// <summary>
		/// Readonly, so the event carries the same figure for its whole life.
		/// </summary>
		private readonly Figure figure;
		
		public Figure Figure
		{
			get { return figure; }
		}
	}
}
