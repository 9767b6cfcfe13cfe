/*
 * Base for interactive tools bound to one drawing view. Subclasses handle an interaction through
 * StartInteraction, DragInteraction, EndInteraction and CancelInteraction, each given arrays of
 * view points and drawing points. They report completion with BroadcastDoneEvent, which sends DONE
 * to the ToolEventHandlers subscribers.
 */
using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public enum ToolEventType
    {
        DONE,
    }

    public delegate void ToolEventHandler(Tool aTool, ToolEvent aEvent);

    public class ToolEvent : EventArgs
    {
        private readonly ToolEventType eventType;

        public ToolEvent(ToolEventType aEventType)
        {
            eventType = aEventType;
        }

        public ToolEventType EventType
        {
            get { return eventType; }
        }
    }

    public abstract class Tool
    {
        /// <summary>
        /// Set once in the constructor; a tool never changes view.
        /// </summary>
        protected readonly DrawingView drawingView;
        private bool active;
        public event ToolEventHandler ToolEventHandlers;

        protected Tool(DrawingView aDrawingView)
        {
            drawingView = aDrawingView;
            active = false;
        }

        /// <summary>
        /// Has only a setter; in this base class it is set from Activate and Deactivate.
        /// </summary>
        public bool Active
        {
            set { active = value; }
        }

        public DrawingView DrawingView
        {
            get { return drawingView; }
        }

        public virtual void Activate()
        {
            Active = true;
        }

        public virtual void Deactivate()
        {
            Active = false;
        }

        public abstract void StartInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint);
        public abstract void DragInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint);
        public abstract void EndInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint, int aCount, bool aLastTouch);
        public abstract void CancelInteraction();

        protected void BroadcastDoneEvent()
        {
            BroadcastEvent(new ToolEvent(ToolEventType.DONE));
        }

        protected void BroadcastEvent(ToolEvent aToolEvent)
        {
            // Skips raising the event when nobody subscribed, since the event field is then null.
            if (ToolEventHandlers != null)
            {
                ToolEventHandlers(this, aToolEvent);
            }
        }
    }
}
