using System;

namespace IxdeRia.Core
{
    /// <summary>
    /// A change event that can be taken back: the figure records it for undo when it fires it.
    /// </summary>
    public class FigureUndoableEvent : FigureEvent
    {
        private readonly Action<Figure> undo;

        public FigureUndoableEvent(Action<Figure> aUndo) : base(FigureEventType.CHANGED)
        {
            undo = aUndo;
        }

        public FigureUndoableEvent(FigureChange aChange) : this(aChange.Undo)
        {
        }

        /// <summary>
        /// Puts aFigure back as it was before the change.
        /// </summary>
        public void Undo(Figure aFigure)
        {
            undo(aFigure);
        }
    }

    /// <summary>
    /// A change of one value of a figure, holding the value it replaced.
    /// </summary>
    public abstract class FigureChange
    {
        public abstract void Undo(Figure aFigure);
    }

    /// <summary>
    /// The kinds of child change a composite listens for.
    /// </summary>
    public static class FigureChangeMessage
    {
        public const FigureEventType Move = FigureEventType.MOVED;
        public const FigureEventType Resize = FigureEventType.RESIZED;
        public const FigureEventType AreaInvalid = FigureEventType.AREA_INVALIDATED;
        public const FigureEventType AddChild = FigureEventType.CHILD_ADDED;
        public const FigureEventType RemoveChild = FigureEventType.CHILD_REMOVED;
        public const FigureEventType ReadFromInput = FigureEventType.READ_FROM_INPUT;
    }
}
