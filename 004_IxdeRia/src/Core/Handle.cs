using IxdeRia.Graphics;
using IxdeRia.Handles;

namespace IxdeRia.Core
{
    /// <summary>
    /// Base for interactive handles. Each handle belongs to one owning figure.
    /// </summary>
    public abstract class Handle : TransformHandle
    {
        /// <summary>
        /// Side of the square a handle is drawn as, in view pixels.
        /// </summary>
        public const float HANDLESIZE = 8;

        private static readonly EWColor fillColor = new EWColor(1, 1, 1);

        protected readonly Figure owner;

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
        /// Draws a square of HANDLESIZE centred on the location mapped to the view, filled white
        /// and outlined with the canvas's stroke.
        /// </summary>
        public virtual void Draw(EWCanvas aCanvas, TransformMapping aMapping)
        {
            EWImmutablePoint vLocation = Location;
            aMapping.TransformPoint(vLocation.x, vLocation.y);
            float vX = aMapping.TargetPoint.x - HANDLESIZE / 2;
            float vY = aMapping.TargetPoint.y - HANDLESIZE / 2;
            aCanvas.FillColor = fillColor;
            aCanvas.FillRectangle(vX, vY, HANDLESIZE, HANDLESIZE);
            aCanvas.DrawRectangle(vX, vY, HANDLESIZE, HANDLESIZE);
        }

        /// <summary>
        /// Hook for the handle to follow its owner when the owner moves by (dx, dy).
        /// </summary>
        public virtual void FigureMoved(float dx, float dy)
        {
        }
    }
}
