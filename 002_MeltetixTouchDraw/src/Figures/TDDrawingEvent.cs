using System;

namespace Meltetix.TouchDraw.Figures
{
	/// <summary>
	/// What happened to a TDDrawing.
	/// </summary>
	public class TDDrawingEvent : EventArgs
	{
		public TDDrawingEvent(TDDrawingEventType aEventType)
		{
			EventType = aEventType;
		}

		public TDDrawingEventType EventType { get; private set; }
	}
}
