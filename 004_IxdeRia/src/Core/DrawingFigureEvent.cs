/*
 * Event arguments that carry only a DrawingFigureEventType, fixed at construction; that enum has a
 * single value, STATE_CHANGED.
 */
using System;

namespace IxdeRia.Core
{
    public enum DrawingFigureEventType
    {
        STATE_CHANGED,
    }

    public class DrawingFigureEvent : EventArgs
    {
        private readonly DrawingFigureEventType eventType;

        public DrawingFigureEvent(DrawingFigureEventType aEventType)
        {
            eventType = aEventType;
        }

        public DrawingFigureEventType EventType
        {
            get { return eventType; }
        }
    }
}
