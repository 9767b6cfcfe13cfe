using System;
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Graphics;
using IxdeRia.Handles;

namespace IxdeRia.Core
{
    /// <summary>
    /// Base of the concrete figures: parent, handles, moving, change events and undo. Moving goes
    /// through MoveImpl, which each figure implements for its own geometry.
    /// </summary>
    public abstract class AbstractFigure : Figure
    {
        private ParentFigure parent;

        /// <summary>
        /// Built on first use and kept, so a handle being dragged stays the one the figure
        /// reports.
        /// </summary>
        private Handle[] handles;

        protected AbstractFigure()
        {
        }

        public override ParentFigure Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// The middle of the bounds; setting it moves the figure there.
        /// </summary>
        public override EWImmutablePoint Center
        {
            get
            {
                EWRectangle vBounds = Bounds;
                return new EWImmutablePoint(vBounds.x + vBounds.width / 2f, vBounds.y + vBounds.height / 2f);
            }
            set { SetCenter(value); }
        }

        public override IEnumerable<Handle> Handles
        {
            get
            {
                if (handles == null)
                {
                    handles = CreateHandles();
                }
                return handles.Where(_ => _ != null);
            }
        }

        public override IEnumerable<Handle> HandlesInReverse
        {
            get { return Handles.Reverse(); }
        }

        /// <summary>
        /// The drawing this figure belongs to: the first parent that is a drawing, else the one
        /// shown in the figure's view.
        /// </summary>
        public DrawingFigure Drawing
        {
            get
            {
                for (Figure vFigure = this; vFigure != null; vFigure = vFigure.Parent)
                {
                    if (vFigure is DrawingFigure)
                    {
                        return (DrawingFigure)vFigure;
                    }
                }
                return DrawingView != null ? DrawingView.Drawing : null;
            }
        }

        /// <summary>
        /// Figures that can be sized from their bounds get the eight bounds handles; others get
        /// none unless they override this.
        /// </summary>
        protected virtual Handle[] CreateHandles()
        {
            if (this is SizeableFromBounds)
            {
                Handle[] vHandles = new Handle[8];
                SizeableFromBoundsHandleFactory.CreateHandles((SizeableFromBounds)this, vHandles);
                return vHandles;
            }
            return new Handle[0];
        }

        /// <summary>
        /// Inside or on the bounds.
        /// </summary>
        public override bool ContainsPoint(EWImmutablePoint aPoint)
        {
            EWRectangle vBounds = Bounds;
            return aPoint.x >= vBounds.x && aPoint.x <= vBounds.x + vBounds.width && aPoint.y >= vBounds.y && aPoint.y <= vBounds.y + vBounds.height;
        }

        public override bool Intersects(EWRectangle aRectangle)
        {
            return aRectangle.IntersectsWith(Bounds);
        }

        /// <summary>
        /// Moves by (dx, dy): the figure's own geometry first, then its dependents and handles, and
        /// then it reports the move.
        /// </summary>
        public override void Move(float dx, float dy)
        {
            MoveImpl(dx, dy);
            if (handles != null)
            {
                foreach (Handle vHandle in Handles)
                {
                    vHandle.FigureMoved(dx, dy);
                }
            }
            MovedOrResized();
        }

        protected abstract void MoveImpl(float dx, float dy);

        public override void MovedOrResized()
        {
            FireMovedOrResized();
        }

        /// <summary>
        /// Moves the dependent figures along by the same offset.
        /// </summary>
        protected void UpdateDependentFigures(float dx, float dy)
        {
            foreach (Figure vFigure in DependentFigures.ToList())
            {
                vFigure.Move(dx, dy);
            }
        }

        #region Events

        /// <summary>
        /// Sends the event to the listeners; an undoable event is also recorded for undo.
        /// </summary>
        protected void FireEvent(FigureEvent aEvent)
        {
            FigureUndoableEvent vUndoable = aEvent as FigureUndoableEvent;
            if (vUndoable != null)
            {
                this.RegisterUndo<Figure>(this, vUndoable.Undo);
            }
            if (ShouldBroadcast)
            {
                BroadcastEvent(aEvent);
            }
        }

        protected void FireEvent(FigureEventType aEventType, object aData, int aIndex)
        {
            FireEvent(FigureEventCreator.CreatePointEventWith(aEventType, aData, aIndex));
        }

        protected void FireGeometryChangedEvent()
        {
            FireEvent(new FigureEvent(FigureEventType.RESIZED));
        }

        protected void FireGeometryChangedEvent(FigureEvent aEvent)
        {
            FireEvent(aEvent);
        }

        protected void FireMoveEvent()
        {
            FireEvent(new FigureEvent(FigureEventType.MOVED));
        }

        protected void FireMovedOrResized()
        {
            FireEvent(new FigureEvent(FigureEventType.RESIZED));
            Changed();
        }

        protected void FireChanged()
        {
            Changed();
        }

        protected void FireAreaInvalidated()
        {
            FireEvent(new FigureEvent(FigureEventType.AREA_INVALIDATED));
        }

        protected void FireRedrawRequested()
        {
            InvalidateForeground();
        }

        protected void FireHighlightedChanged()
        {
            FireEvent(FigureEventCreator.CreateHighlightChanged(this));
        }

        /// <summary>
        /// Records the earlier angle for undo and reports the change.
        /// </summary>
        protected void FireRotationChangedEvent(float aOriginalRotation)
        {
            Rotatable vRotatable = this as Rotatable;
            FireEvent(new FigureUndoableEvent(_ => vRotatable.Rotation = aOriginalRotation));
        }

        protected void ChildAdded(Figure aFigure)
        {
            aFigure.Parent = this as ParentFigure;
            FireEvent(new FigureEvent(FigureEventType.CHILD_ADDED, aFigure));
            Changed();
        }

        protected void ChildRemoved(Figure aFigure)
        {
            if (aFigure.Parent == this)
            {
                aFigure.Parent = null;
            }
            FireEvent(new FigureEvent(FigureEventType.CHILD_REMOVED, aFigure));
            Changed();
        }

        /// <summary>
        /// A child reported a figure added below it: the change is passed up.
        /// </summary>
        protected virtual void ChildWasAdded(Figure aChild, object aData)
        {
            Changed();
        }

        protected virtual void ChildWasRemoved(Figure aChild, object aData)
        {
            Changed();
        }

        #endregion

        #region Invalidation

        public override void InvalidateBackground()
        {
            if (DrawingView != null)
            {
                DrawingView.InvalidateForeground();
            }
        }

        public override void InvalidateForeground()
        {
            if (DrawingView != null)
            {
                DrawingView.InvalidateForeground();
            }
        }

        protected void InvalidateArea(EWRectangle aArea)
        {
            InvalidateBackground();
            InvalidateForeground();
        }

        protected void InvalidateRectangle(EWRectangle aRectangle)
        {
            InvalidateArea(aRectangle);
        }

        protected virtual void InvalidateHandles()
        {
            InvalidateForeground();
        }

        #endregion

        #region Undo

        /// <summary>
        /// Records an edit that the view's undo can take back.
        /// </summary>
        protected void FireUndoableEditHappened(UndoActivity aActivity)
        {
            this.RegisterUndo(aActivity, _ => _.Undo());
        }

        protected void FireUndoableEditHappened(Action aUndo, Action aRedo)
        {
            FireUndoableEditHappened(new AnonymousUndoActivity(aUndo, aRedo));
        }

        /// <summary>
        /// Records aUndo, applied to aTarget, under the name of the edit.
        /// </summary>
        protected void DoWithUndo<T>(string aName, T aTarget, Action<T> aUndo)
        {
            this.RegisterUndo(aTarget, aUndo);
        }

        #endregion
    }
}
