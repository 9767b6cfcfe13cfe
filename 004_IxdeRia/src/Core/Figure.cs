using System;
using System.Collections;
using System.Collections.Generic;
using IxdeRia.Figures;
using IxdeRia.Handles;
using IxdeRia.Graphics;
using IxdeRia.Persistence;
using IxdeRia.Core.ExtensionMethods;

namespace IxdeRia.Core
{
    /// <summary>
    /// Kinds of change a figure reports to listeners.
    /// </summary>
    public enum FigureEventType
    {
        CHANGED,
        REMOVED,
        MOVED,
        RESIZED,
        AREA_INVALIDATED,
        CHILD_ADDED,
        CHILD_REMOVED,
        READ_FROM_INPUT,
        POINTS_CHANGED,
        POINT_CHANGED,
        CENTER_OF_ROTATION_RATIO_CHANGED,
        CONNECTION_STARTER_CHANGED,
        HIGHLIGHT_CHANGED,
    }

    /// <summary>
    /// Receives the events of a figure.
    /// </summary>
    public delegate void FigureEventHandler(Figure aFigure, FigureEvent aEvent);

    public class FigureEvent : EventArgs
    {
        public const FigureEventType POINTS_CHANGED = FigureEventType.POINTS_CHANGED;
        public const FigureEventType POINT_CHANGED = FigureEventType.POINT_CHANGED;
        public const FigureEventType CENTER_OF_ROTATION_RATIO_CHANGED = FigureEventType.CENTER_OF_ROTATION_RATIO_CHANGED;
        public const FigureEventType CONNECTION_STARTER_CHANGED = FigureEventType.CONNECTION_STARTER_CHANGED;

        private readonly FigureEventType eventType;
        private readonly object data;

        public FigureEvent(FigureEventType aEventType)
        {
            eventType = aEventType;
        }

        /// <summary>
        /// aData is what the change replaced (the earlier path, point or size) or the figure it
        /// concerns.
        /// </summary>
        public FigureEvent(FigureEventType aEventType, object aData) : this(aEventType)
        {
            data = aData;
        }

        public FigureEvent(FigureEventType aEventType, object aData, bool aUndoable) : this(aEventType, aData)
        {
        }

        /// <summary>
        /// aIndex is the number of the point the event is about.
        /// </summary>
        public FigureEvent(FigureEventType aEventType, object aData, int aIndex) : this(aEventType, aData)
        {
        }

        public FigureEventType EventType
        {
            get { return eventType; }
        }

        public object Data
        {
            get { return data; }
        }
    }

    /// <summary>
    /// Helpers built on the abstract figure geometry.
    /// </summary>
    public static class FigureMixin
    {
        /// <summary>
        /// Moves by the offset from the current bounds origin. For example, bounds at (5, 5) moved
        /// to (20, 10) calls Move(15, 5).
        /// </summary>
        public static void MoveTo(this Figure aTarget, float x, float y)
        {
            EWRectangle bounds = aTarget.Bounds;
            aTarget.Move(x - bounds.x, y - bounds.y);
        }

        /// <summary>
        /// The figure as a closed shape with corner and edge points, or null.
        /// </summary>
        public static IShape AsShape(this Figure aTarget)
        {
            return aTarget as IShape;
        }

        /// <summary>
        /// The figure as a line with numbered points, or null.
        /// </summary>
        public static AbstractLineFigure AsLine(this Figure aTarget)
        {
            return aTarget as AbstractLineFigure;
        }

        /// <summary>
        /// Calls the action for the figure, and for every figure below it when it is a parent.
        /// </summary>
        public static void VisitAllSubFigures(this Figure aTarget, Action<Figure> aAction)
        {
            ParentFigure vParent = aTarget as ParentFigure;
            if (vParent != null)
            {
                vParent.VisitAllSubFigures(aAction);
            }
            else
            {
                aAction(aTarget);
            }
        }

        /// <summary>
        /// Calls the action for each figure selected in the figure's view that the filter accepts.
        /// The filter reads members by name, so a figure that lacks the member it reads (a fill
        /// paint on a line) is skipped.
        /// </summary>
        public static void visitAllInSelection(this Figure aTarget, Action<dynamic> aAction, Func<dynamic, bool> aFilter)
        {
            foreach (Figure vFigure in new List<Figure>(aTarget.DrawingView.SelectedFigures))
            {
                bool vAccepted;
                try
                {
                    vAccepted = aFilter(vFigure);
                }
                catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                {
                    vAccepted = false;
                }
                if (vAccepted)
                {
                    aAction(vFigure);
                }
            }
        }

        public static void VisitAllSubFiguresOfType<T>(this Figure aTarget, Action<T> aAction) where T : class
        {
            aTarget.VisitAllSubFigures(_ =>
            {
                T vTarget = _ as T;
                if (vTarget != null)
                {
                    aAction(vTarget);
                }
            });
        }
    }

    /// <summary>
    /// Base class for everything that can be drawn, moved and hit-tested. It can also own dependent
    /// figures.
    /// </summary>
    public abstract class Figure
    {
        /// <summary>
        /// A static switch that affects every figure. While it is false, Changed sends no CHANGED
        /// events.
        /// </summary>
        public static bool ShouldBroadcast = true;

        private string id;
        public event FigureEventHandler FigureEventHandlers;

        public abstract float X { get; }
        public abstract float Y { get; }
        public abstract float Width { get; }
        public abstract float Height { get; }
        public abstract EWSize Size { get; }
        public abstract EWRectangle Bounds { get; }
        public abstract EWImmutablePoint Center { get; set; }
        public abstract ParentFigure Parent { get; set; }
        public abstract IEnumerable<Handle> Handles { get; }
        public abstract IEnumerable<Handle> HandlesInReverse { get; }
        public abstract bool ContainsPoint(EWImmutablePoint aPoint);
        public abstract bool Intersects(EWRectangle aRectangle);
        public abstract void Move(float x, float y);

        protected Figure()
        {
        }

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string Name { get; set; }

        /// <summary>
        /// Set while the figure is selected in its view.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// True when the figure may not be moved or edited: it, or a parent of it, is locked.
        /// </summary>
        public virtual bool LockedInDrawing
        {
            get { return Parent != null && Parent.LockedInDrawing; }
        }

        /// <summary>
        /// The handle that moves the whole figure, for a touch on the selected figure away from
        /// its own handles.
        /// </summary>
        public virtual Handle OwnerHandle
        {
            get { return new CenterHandle(this); }
        }

        public virtual SelectionBehavior SelectionBehavior
        {
            get { return SelectionBehavior.STANDARD; }
        }

        /// <summary>
        /// The name the figure is stored under: its class name.
        /// </summary>
        public virtual string PersistenceName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Figures that are only shown while editing are not storable.
        /// </summary>
        public virtual bool IsStorable
        {
            get { return true; }
        }

        /// <summary>
        /// Left null until the first dependent is added, so figures with no dependents allocate no
        /// list.
        /// </summary>
        private List<Figure> dependentFigures;
        private DrawingView drawingView;

        /// <summary>
        /// True exactly when at least one dependent exists, because the list is set back to null
        /// when it empties.
        /// </summary>
        public bool HasDependentFigures => dependentFigures != null;

        /// <summary>
        /// Returns a shared empty sequence instead of null when there are no dependents.
        /// </summary>
        public IReadOnlyCollection<Figure> DependentFigures => dependentFigures == null ? (IReadOnlyCollection<Figure>)Array.Empty<Figure>() : dependentFigures;

        public virtual DrawingView DrawingView
        {
            get
            {
                return drawingView;
            }
            set
            {
                drawingView = value;
            }
        }

        /// <summary>
        /// Builds a new path each time from the current bounds, so it never tracks later moves.
        /// </summary>
        public EWPath BoundsAsPath
        {
            get
            {
                EWPath path = new EWPath();
                path.Reset();
                path.AddRectangle(Bounds);
                return path;
            }
        }

        public virtual void MovedOrResized()
        {
        }

        /// <summary>
        /// Raises a CHANGED event unless broadcasting is turned off globally.
        /// </summary>
        protected virtual void Changed()
        {
            if (ShouldBroadcast)
            {
                BroadcastEvent(FigureEventType.CHANGED);
            }
        }

        /// <summary>
        /// Invalidates both layers: background first, then foreground.
        /// </summary>
        public virtual void Invalidate()
        {
            InvalidateBackground();
            InvalidateForeground();
        }

        public virtual void InvalidateBackground()
        {
        }

        public virtual void InvalidateForeground()
        {
        }

        public abstract void Draw(EWCanvas aCanvas, EWRectangle aRectangle);

        /// <summary>
        /// Creates the list on first use. The same figure can be added more than once.
        /// </summary>
        public void AddDependentFigure(Figure aFigure)
        {
            if (dependentFigures == null)
            {
                dependentFigures = new List<Figure>();
            }
            dependentFigures.Add(aFigure);
        }

        /// <summary>
        /// Expects at least one dependent to have been added, because the list is null otherwise.
        /// Removes one occurrence, and drops the list when it becomes empty so HasDependentFigures
        /// becomes false.
        /// </summary>
        public void RemoveDependentFigure(Figure aFigure)
        {
            dependentFigures.Remove(aFigure);
            if (dependentFigures.Count == 0)
            {
                dependentFigures = null;
            }
        }

        public virtual void RemovedDependency(Figure aFigure)
        {
        }

        public virtual void AddedDependency(Figure aFigure)
        {
        }

        /// <summary>
        /// Adds a figure read below this one: a child for a parent, a dependent otherwise.
        /// </summary>
        public virtual void AddFigure(Figure aFigure)
        {
            AddDependentFigure(aFigure);
        }

        /// <summary>
        /// The figure as something that may be stored, or null.
        /// </summary>
        public Figure AsStorable()
        {
            return this;
        }

        /// <summary>
        /// The figure as a parent whose children are stored below it, or null.
        /// </summary>
        public ParentFigure AsComposite()
        {
            return this as ParentFigure;
        }

        /// <summary>
        /// Writes the figure's own values; each figure adds its keys after its base's.
        /// </summary>
        public virtual void Write(PersistenceOutput aOutput)
        {
        }

        public virtual void Read(PersistenceInput aInput)
        {
        }

        /// <summary>
        /// Hands the figure to a canvas that records figures, such as an export canvas: the
        /// figure is drawn between StartFigure and EndFigure.
        /// </summary>
        public virtual void Accept(EWCanvas aCanvas)
        {
            aCanvas.StartFigure(this);
            Draw(aCanvas, Bounds);
            aCanvas.EndFigure();
        }

        /// <summary>
        /// aListener's FigureEventHandler gets this figure's events from now on.
        /// </summary>
        public void AddFigureListener(CompositeFigure aListener)
        {
            FigureEventHandlers += aListener.FigureEventHandler;
        }

        public void RemoveFigureListener(CompositeFigure aListener)
        {
            FigureEventHandlers -= aListener.FigureEventHandler;
        }

        /// <summary>
        /// Checked for null because raising the event with no subscribers would throw.
        /// </summary>
        protected void BroadcastEvent(FigureEventType aFigureEventType)
        {
            BroadcastEvent(new FigureEvent(aFigureEventType));
        }

        protected void BroadcastEvent(FigureEvent aEvent)
        {
            if (FigureEventHandlers != null)
            {
                FigureEventHandlers(this, aEvent);
            }
        }

        /// <summary>
        /// Centers the figure by moving its top-left to the center minus half its size. For
        /// example, a center of (50, 40) with size 20×10 moves the figure to (40, 35).
        /// </summary>
        public void SetCenter(EWImmutablePoint aCenter)
        {
            this.MoveTo(aCenter.x - Width / 2f, aCenter.y - Height / 2f);
        }

        /// <summary>
        /// Depth-first walk that yields this figure, then each dependent followed by its own
        /// dependents, recursively. A cycle of dependents would recurse without end.
        /// </summary>
        public IEnumerable<Figure> SelfAndDependents()
        {
            yield return this;
            if (dependentFigures != null)
            {
                foreach (Figure figure in dependentFigures)
                {
                    foreach (Figure figureOrDependency in figure.SelfAndDependents())
                    {
                        yield return figureOrDependency;
                    }
                }
            }
        }
    }
}
