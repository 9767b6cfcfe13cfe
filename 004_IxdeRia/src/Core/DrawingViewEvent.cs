/*
 * Event arguments for DrawingViewEventHandler, which also receives the view. Each carries one of
 * three types, for figure state, undo state or scale factor changes, set once in the constructor.
 */
using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public enum DrawingViewEventType
    {
        FIGURE_STATE_CHANGED,
        UNDO_STATE_CHANGED,
        SCALE_FACTOR_CHANGED
    }

    public delegate void DrawingViewEventHandler(DrawingView aView, DrawingViewEvent aEvent);

    public class DrawingViewEvent : EventArgs
    {
        private readonly DrawingViewEventType eventType;

        public DrawingViewEvent(DrawingViewEventType aEventType)
        {
            eventType = aEventType;
        }

        public DrawingViewEventType EventType
        {
            get { return eventType; }
        }
    }
}
