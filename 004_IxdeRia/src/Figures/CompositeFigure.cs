/*
 * Holds child figures in an ordered list and draws them in that order, so later children paint
 * over earlier ones. Its own position and size come from the union of the children's bounds. That
 * union is computed on demand and cached, and both Changed and area-invalid messages from children
 * clear the cache. On entry, each child receives this figure's DrawingView and has this figure
 * added as a listener; FigureEventHandler turns the children's messages into changes here. The
 * public add, remove and reorder operations report undo edits whose delegates call the same
 * methods back, while the protected AddAll and RemoveAll() change the list without recording any
 * edit.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public abstract class CompositeFigure : ParentFigure
    {
        /**
         * Holds the figures.
         */
        private readonly List<Figure> figures;

        /// <summary>
        /// Null means the cache is stale; Bounds rebuilds it on the next read.
        /// </summary>
        private EWRectangle cachedBounds;

        public Figure this[int aIndex]
        {
            // Index 0 is drawn first and the last index is drawn on top; an index out of range
            // throws ArgumentOutOfRangeException.
            get { return this.figures[aIndex]; }
        }

        public int Count
        {
            get { return this.figures.Count; }
        }

        public override List<Figure> Figures
        {
            // The live list is returned, so changes made through it bypass listeners, undo edits
            // and the bounds cache.
            get { return this.figures; }
        }

        public override DrawingView DrawingView
        {
            set {
                // Fire undoable event: this change will not be undone, so send the update to the subfigures now
                // BEFORE setting the drawing on the composite.
                DrawingView vOriginalView = this.DrawingView;
                // Children get the new view before the edit is recorded and before the base setter
                // runs, and this figure is added as a listener to each child once more.
                for (int i = 0; i < this.figures.Count; i++)
                {
                    Figure f = this.figures[i];
                    f.DrawingView = value;
                    f.AddFigureListener(this);
                }

                this.FireUndoableEditHappened(
                    delegate {
                            // Undo sets the old view through this same setter, so the children are
                            // updated again in the same way.
                            this.DrawingView = vOriginalView;
                    },
                    delegate {
                            this.DrawingView = value;
                    });
                base.DrawingView = value;
            }
        }

        public IEnumerable<Figure> Children
        {
            get { foreach (Figure f in this.figures) yield return f; }
        }

        public IEnumerable<Figure> ChildrenInReverse
        {
            get { for (int i = this.figures.Count - 1; i >= 0; i--) yield return this.figures[i]; }
        }

        public override float X
        {
            get { return this.Bounds.x; }
        }

        public override float Y
        {
            get { return this.Bounds.y; }
        }

        public override float Width
        {
            get { return this.Bounds.width; }
        }

        public override float Height
        {
            get { return this.Bounds.height; }
        }

        public override EWSize Size
        {
            get { return this.Bounds.Size; }
        }

        public override EWRectangle Bounds
        {
            get {
                if (this.cachedBounds == null)
                {
                    // Starts from EWRectangle.Create() and unions each child's bounds into it in
                    // turn; with no children, the bounds are that starting rectangle.
                    this.cachedBounds = EWRectangle.Create();
                    foreach (Figure f in this.Children)
                    {
                        this.cachedBounds = this.cachedBounds.Union(f.Bounds);
                    }
                }

                return this.cachedBounds;
            }
        }

        protected CompositeFigure()
        {
            this.figures = new List<Figure>();
        }

        protected void AddAll(List<Figure> aFigures)
        {
            // Goes through AddInternal, so no undo edit is recorded and ChildAdded is not called.
            for (int i = 0; i < aFigures.Count; i++)
            {
                this.AddInternal(aFigures[i]);
            }
        }

        /**
         * Removes the given children from the {@link CompositeFigure}.
         */
        public void RemoveAll(List<Figure> aFigures)
        {
            // Each figure goes through Remove, so every removal records an undo edit of its own.
            for (int i = 0; i < aFigures.Count; i++)
            {
                this.Remove(aFigures[i]);
            }
        }

        protected void RemoveAll()
        {
            // Empties the list from the front, dropping each child's dependency and listener, with
            // no undo edit and no ChildRemoved call.
            while (this.figures.Count > 0)
            {
                Figure f = this.figures[0];
                this.figures.RemoveAt(0);
                f.RemovedDependency(this);
                f.RemoveFigureListener(this);
            }
        }

        public void SetIndex(Figure aFigure, int aIndex)
        {
            // vIndex is captured before the move so that undo can return the figure to it.
            // Example: with children [A, B, C], SetIndex(A, 2) removes A to leave [B, C], then
            // inserts it at 2 to give [B, C, A]; undo calls SetIndex(A, 0).
            int vIndex = this.figures.IndexOf(aFigure);
            this.FireUndoableEditHappened(
                delegate {
                        this.SetIndex(aFigure, vIndex);
                },
                delegate {
                        this.SetIndex(aFigure, aIndex);
                });
            int oldIndex = this.figures.IndexOf(aFigure);
            // aIndex counts positions after the removal. For a figure that is not a child, IndexOf
            // gives -1 and RemoveAt throws ArgumentOutOfRangeException.
            this.figures.RemoveAt(oldIndex);
            this.figures.Insert(aIndex, aFigure);
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            this.Draw(aCanvas, aRectangle, false);
        }

        protected void Draw(EWCanvas aCanvas, EWRectangle aRectangle, bool aSkipBoundsCheck)
        {
            foreach (Figure f in this.figures)
            {
                // Each child draws with its own bounds as the rectangle, never with aRectangle.
                if (aSkipBoundsCheck)
                {
                    f.Draw(aCanvas, f.Bounds);
                }
                else
                {
                    // Children that do not intersect aRectangle are skipped.
                    if (aRectangle.IntersectsWith(f.Bounds))
                    {
                        f.Draw(aCanvas, f.Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// Move, resize and invalidated-area messages clear the cached bounds; ReadFromInput is
        /// ignored.
        /// A child's move, resize or change is passed on as a change of this figure.
        /// </summary>
        public void FigureEventHandler(Figure aSource, FigureEvent aEvent)
        {
            switch (aEvent.EventType)
            {
                case FigureChangeMessage.Move:
                case FigureChangeMessage.Resize:
                case FigureEventType.CHANGED:
                    this.Changed();
                    break;
                case FigureChangeMessage.AreaInvalid:
                    this.ChildWasMovedOrResized(aSource);
                    break;
                case FigureChangeMessage.AddChild:
                    this.ChildWasAdded(aSource, aEvent.Data);
                    break;
                case FigureChangeMessage.RemoveChild:
                    this.ChildWasRemoved(aSource, aEvent.Data);
                    break;
                case FigureChangeMessage.ReadFromInput:
                    break;
            }
        }

        protected virtual void ChildWasMovedOrResized(Figure aChild)
        {
            this.cachedBounds = null;
        }

        protected override void Changed()
        {
            // The cache is cleared before base.Changed, so anything that reacts to the change
            // reads fresh bounds.
            this.cachedBounds = null;
            base.Changed();
        }

        public override void Move(float x, float y)
        {
            // Moves by the offset (x, y), like every figure.
            base.Move(x, y);
        }

        protected override void MoveImpl(float dx, float dy)
        {
            // The old area is invalidated before any child moves, so the region the figure leaves
            // is included.
            this.InvalidateArea(this.Bounds);
            this.FireMoveEvent();
            this.UpdateDependentFigures(dx, dy);
            foreach (Figure f in this.Children)
            {
                f.Move(dx, dy);
            }
        }

        /// <summary>
        /// Appends the figure as the front-most child; undo takes it out again.
        /// </summary>
        public override void AddFigure(Figure aFigure)
        {
            // -1 tells AddToCollection to append, which makes the figure the last drawn.
            this.AddToCollection(aFigure, -1);
        }

        /// <summary>
        /// Takes the child out, dropping its dependency and listener link; undo puts it back.
        /// </summary>
        public override void Remove(Figure aFigure)
        {
            // The dependency and listener are dropped first; RemoveFromCollection then takes the
            // figure out of the list and records the undo edit.
            aFigure.RemovedDependency(this);
            aFigure.RemoveFigureListener(this);
            this.RemoveFromCollection(aFigure);
        }

        /**
         * Adds a figure to this figure.
         */
        private void AddInternal(Figure aFigure)
        {
            this.AddInternal(aFigure, this.figures.Count);
        }

        private void AddInternal(Figure aFigure, int aIndex)
        {
            // Insert throws ArgumentOutOfRangeException if aIndex is greater than Count; after
            // that, the child takes this figure's DrawingView and reports its events here.
            this.figures.Insert(aIndex, aFigure);
            aFigure.DrawingView = this.DrawingView;
            aFigure.AddFigureListener(this);
        }

        protected void RemoveFromCollection(Figure aFigure)
        {
            // If the figure is not a child, List.Remove returns false, and the edit and
            // ChildRemoved still follow.
            this.figures.Remove(aFigure);
            this.FireUndoableEditHappened(
                delegate {
                        // Undo appends the figure at the end (-1) rather than at its former index.
                        this.AddToCollection(aFigure, -1);
                },
                delegate {
                        this.RemoveFromCollection(aFigure);
                });
            this.ChildRemoved(aFigure);
        }

        public virtual void RemoveForMove(Figure aFigure)
        {
            // The figure is recorded with its current index so that undo can reinsert it at the
            // same place.
            RemovedViaMoveDragger vUndo = new RemovedViaMoveDragger(new DependentFigure[0]);
            vUndo.Add(new DependentFigure(aFigure, this.figures.IndexOf(aFigure)));
            this.figures.Remove(aFigure);
            aFigure.RemovedDependency(this);
            aFigure.RemoveFigureListener(this);
            this.FireUndoableEditHappened(
                delegate {
                        aFigure.AddedDependency(this);
                        DependentFigure[] figs = vUndo.GetFigures();
                        // Undo re-adds the recorded figures from last to first at their saved
                        // indexes; redo removes them in order.
                        for (int i = figs.Length - 1; i > -1; i--)
                        {
                            this.AddToCollection(figs[i].Figure, figs[i].Index);
                        }
                },
                delegate {
                        aFigure.RemovedDependency(this);
                        DependentFigure[] figs = vUndo.GetFigures();
                        for (int i = 0; i < figs.Length; i++)
                        {
                            this.RemoveFromCollection(figs[i].Figure);
                        }
                });
        }

        public void AddAfterMove(Figure aFigure)
        {
            // AddToCollection records its own edit, so this call reports two edits. Undoing the
            // outer edit removes the figure and reports a further edit, whose redo also drops the
            // figure's dependency and listener.
            this.AddToCollection(aFigure, this.figures.Count);
            this.FireUndoableEditHappened(
                delegate {
                        this.RemoveFromCollection(aFigure);
                        this.FireUndoableEditHappened(
                            delegate {
                                    this.AddToCollection(aFigure, this.figures.Count);
                            },
                            delegate {
                                    aFigure.RemovedDependency(this);
                                    this.RemoveFromCollection(aFigure);
                                    aFigure.RemoveFigureListener(this);
                            });
                },
                delegate {
                        this.AddToCollection(aFigure, this.figures.Count);
                });
        }

        public virtual void AddAfterMove(Figure aFigure, int aIndex)
        {
            this.AddToCollection(aFigure, aIndex);
            this.FireUndoableEditHappened(
                delegate {
                        this.RemoveFromCollection(aFigure);
                        this.FireUndoableEditHappened(
                            delegate {
                                    this.AddToCollection(aFigure, aIndex);
                            },
                            delegate {
                                    aFigure.RemovedDependency(this);
                                    this.RemoveFromCollection(aFigure);
                                    aFigure.RemoveFigureListener(this);
                            });
                },
                delegate {
                        this.AddToCollection(aFigure, aIndex);
                });
        }

        protected void AddToCollection(Figure aFigure, int aIndex)
        {
            // -1 appends; any other value inserts at that position.
            if (aIndex == -1)
            {
                this.AddInternal(aFigure);
            }
            else
            {
                // The assert only runs in debug builds; in other builds an index above Count fails
                // inside List.Insert.
                Debug.Assert(aIndex <= this.Count, "Index out of bounds.");
                this.AddInternal(aFigure, aIndex);
            }

            this.FireUndoableEditHappened(
                delegate {
                        this.RemoveFromCollection(aFigure);
                },
                delegate {
                        this.AddToCollection(aFigure, aIndex);
                });
            // ChildAdded runs last, once the figure is in the list and the edit is recorded.
            this.ChildAdded(aFigure);
        }
    }
}
