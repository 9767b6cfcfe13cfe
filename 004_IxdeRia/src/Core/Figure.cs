using Meltetix.Extension.Enumerables;
using System;
using System.Collections;
using System.Collections.Generic;
using IxdeRia.Figures;
using IxdeRia.Handles;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Kinds of change a figure reports to listeners.
    /// </summary>
    public enum FigureEventType
    {
        CHANGED,
        REMOVED,
    }

    public class FigureEvent : EventArgs
    {
        private readonly FigureEventType eventType;

        public FigureEvent(FigureEventType aEventType)
        {
            eventType = aEventType;
        }

        public FigureEventType EventType
        {
            get { return eventType; }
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
            aTarget.Move(x - bounds.X, y - bounds.Y);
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
            set
            {
                id = value;
            }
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
        public IEnumerable<Figure> DependentFigures => dependentFigures == null ? EmptyEnumerable<Figure>.INSTANCE : dependentFigures;

        public virtual DrawingView DrawingView
        {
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
                EWRectangle rect = Bounds;
                path.AddRectangle(rect);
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

        /// <summary>
        /// Checked for null because raising the event with no subscribers would throw.
        /// </summary>
        protected void BroadcastEvent(FigureEventType aFigureEventType)
        {
            if (FigureEventHandlers != null)
            {
                FigureEventHandlers(this, new FigureEvent(aFigureEventType));
            }
        }

        /// <summary>
        /// Centers the figure by moving its top-left to the center minus half its size. For
        /// example, a center of (50, 40) with size 20×10 moves the figure to (40, 35).
        /// </summary>
        public void SetCenter(EWImmutablePoint aCenter)
        {
            this.MoveTo(aCenter.X - Width / 2f, aCenter.Y - Height / 2f);
        }

        /// <summary>
        /// Depth-first walk that yields this figure, then each dependent followed by its own
        /// dependents, recursively. A cycle of dependents would recurse without end.
        /// </summary>
        public IEnumerable<Figure> __iter__()
        {
            yield return this;
            if (dependentFigures != null)
            {
                foreach (Figure figure in dependentFigures)
                {
                    foreach (Figure figureOrDependency in figure.__iter__())
                    {
                        yield return figureOrDependency;
                    }
                }
            }
        }
    }
}
