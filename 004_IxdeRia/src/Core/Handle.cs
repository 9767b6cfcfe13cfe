using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Base for interactive handles. Each handle belongs to one owning figure.
    /// </summary>
    public abstract class Handle
    {
        private readonly Figure owner;

        protected Handle(Figure aOwner)
        {
            owner = aOwner;
        }

        public Figure Owner
        {
            get { return owner; }
        }

        public abstract EWImmutablePoint Location { get; }

        public virtual bool IsOffset
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Handles that are not offset return a null size, so callers should check IsOffset first.
        /// </summary>
        public virtual EWSize Offset
        {
            get
            {
                return null;
            }
        }

        public virtual void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
        {
        }

        /// <summary>
        /// Called for each drag step with the current point and the previous point. aPointCount is
        /// the number of active points.
        /// </summary>
        public abstract void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount);

        public virtual void RegisterUndoAction()
        {
        }

        /// <summary>
        /// Hook for the handle to follow its owner when the owner moves by (dx, dy).
        /// </summary>
        public virtual void FigureMoved(float dx, float dy)
        {
        }
    }
}
