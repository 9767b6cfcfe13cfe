/*
 * Base for decorations painted on a drawing view. A subclass fixes its level in the constructor
 * and paints in Decorate, which gets the view, a view canvas, a drawing canvas and both
 * rectangles. Calling Invalidate sends an INVALIDATED event to the subscribers of
 * DrawingViewDecorationEventHandlers.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public enum DrawingViewDecorationEventType
    {
        INVALIDATED
    }

    /// <summary>
    /// Background decorations are drawn before the drawing, foreground ones after it.
    /// </summary>
    public enum DrawingViewDecorationLevel
    {
        BACKGROUND,
        FOREGROUND
    }

    public delegate void DrawingViewDecorationEventHandler(DrawingViewDecoration aDecoration, DrawingViewDecorationEvent aEvent);

    public class DrawingViewDecorationEvent : System.EventArgs
    {
        private readonly DrawingViewDecorationEventType eventType;

        public DrawingViewDecorationEvent(DrawingViewDecorationEventType aEventType)
        {
            eventType = aEventType;
        }

        public DrawingViewDecorationEventType EventType
        {
            get { return eventType; }
        }
    }

    public abstract class DrawingViewDecoration
    {
        /// <summary>
        /// Readonly, so a decoration cannot move between background and foreground after it is
        /// built.
        /// </summary>
        private readonly DrawingViewDecorationLevel level;

        public DrawingViewDecorationLevel Level
        {
            get { return level; }
        }

        public abstract void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRect, EWRectangle aDrawingRect);
        public event DrawingViewDecorationEventHandler DrawingViewDecorationEventHandlers;

        protected DrawingViewDecoration(DrawingViewDecorationLevel aLevel)
        {
            level = aLevel;
        }

        protected void Invalidate()
        {
            BroadcastEvent(DrawingViewDecorationEventType.INVALIDATED);
        }

        protected void BroadcastEvent(DrawingViewDecorationEventType aEventType)
        {
            // With no subscriber the event field is null, so this check keeps a decoration that
            // nobody listens to from throwing when it invalidates.
            if (DrawingViewDecorationEventHandlers != null)
            {
                DrawingViewDecorationEventHandlers(this, new DrawingViewDecorationEvent(aEventType));
            }
        }
    }
}
