/*
 * A DrawingView with no screen behind it. It holds a drawing, a figure to show and a list of
 * selected figures, and its point mappings are the identity. Events keep their subscribers in
 * private delegates, and only SelectionChanged is ever raised, by the add, remove and clear
 * selection methods. Decorations, scrolling, text editing, tool changes and undo calls do nothing.
 */
using System;
using System.Collections.Generic;

using IxdeRia.Graphics;
using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Figures;
using IxdeRia.Document;

namespace IxdeRia.IO
{
    public class VirtualDrawingView : DrawingView
    {
        /// <summary>
        /// Null until Document or Drawing is set; Units, SelectionBounds and ViewBounds read
        /// through it and need it set.
        /// </summary>
        private DrawingFigure drawing;
        /// <summary>
        /// When set, ViewBounds uses this figure instead of the whole drawing.
        /// </summary>
        private Figure figure;
        /// <summary>
        /// A list, so the same figure can be added twice, and RemoveSelection takes out only its
        /// first occurrence.
        /// </summary>
        private readonly List<Figure> selection;
        /// <summary>
        /// These delegates only collect subscribers; only selectionChanged is invoked in this
        /// class.
        /// </summary>
        private Action<DrawingView, DrawingFigure> drawingAddedToView;
        private Action<DrawingView, DrawingFigure> drawingRemovedFromView;
        private Action<DrawingView> selectionChanged;
        private Action<DrawingView, float> zoomed;
        private Action<Core.Tool> toolActivated;
        private Action<Core.Tool> toolDeactivated;
        private DrawingViewEventHandler drawingViewEventHandlers;
        /// <summary>
        /// Stored and returned, but nothing here scales by it.
        /// </summary>
        private float zoom = 1;
        /// <summary>
        /// Drawing and view points are the same, so both mappings stay the identity.
        /// </summary>
        private readonly TransformMapping transformMapping = new TransformMapping();

        public event Action<DrawingView, DrawingFigure> DrawingAddedToView
        {
            add
            {
                drawingAddedToView += value;
            }

            remove
            {
                drawingAddedToView -= value;
            }
        }

        public event Action<DrawingView, DrawingFigure> DrawingRemovedFromView
        {
            add
            {
                drawingRemovedFromView += value;
            }

            remove
            {
                drawingRemovedFromView -= value;
            }
        }

        public event Action<DrawingView> SelectionChanged
        {
            add
            {
                selectionChanged += value;
            }

            remove
            {
                selectionChanged -= value;
            }
        }

        public event Action<DrawingView, float> Zoomed
        {
            add
            {
                zoomed += value;
            }

            remove
            {
                zoomed -= value;
            }
        }

        public event Action<Core.Tool> ToolActivated
        {
            add
            {
                toolActivated += value;
            }

            remove
            {
                toolActivated -= value;
            }
        }

        public event Action<Core.Tool> ToolDeactivated
        {
            add
            {
                toolDeactivated += value;
            }

            remove
            {
                toolDeactivated -= value;
            }
        }

        public event DrawingViewEventHandler DrawingViewEventHandlers
        {
            add
            {
                drawingViewEventHandlers += value;
            }

            remove
            {
                drawingViewEventHandlers -= value;
            }
        }

        public DrawingDocument Document
        {
            set
            {
                // Only the document's root drawing is kept, not the document.
                drawing = value.DrawingRoot;
            }
        }

        public DrawingFigure Drawing
        {
            get { return drawing; }
            set
            {
                drawing = value;
            }
        }

        /// <summary>
        /// No tool works in a view with no screen.
        /// </summary>
        public Core.Tool ActiveTool
        {
            set
            {
            }
        }

        public UnitOfMeasure Units
        {
            // Units pass through to the drawing in both directions.
            get { return drawing.Units; }
            set { drawing.Units = value; }
        }

        public FigureFactory FigureFactory
        {
            // The factory comes from DrawingFactories, so every view shares it.
            get { return DrawingFactories.Figures; }
        }

        /// <summary>
        /// Nothing touches a view with no screen: the last touch stays at the origin.
        /// </summary>
        public EWPoint MouseViewPos
        {
            // A new origin point on every call.
            get { return new EWPoint(); }
        }

        public TransformMapping RectTransformMapping
        {
            // Both mappings return the same instance.
            get { return transformMapping; }
        }

        public TransformMapping ScrollingViewTransformMapping
        {
            get { return transformMapping; }
        }

        public bool InPanOrZoom
        {
            set
            {
            }
        }

        public bool InMoveOrResize
        {
            set
            {
            }
        }

        public IEnumerable<Figure> SelectedFigures
        {
            get { return selection; }
        }

        public EWRectangle SelectionBounds
        {
            // Bounds of the selected figures as the drawing computes them for that list.
            get { return drawing.BoundingRectForList(selection); }
        }

        public int SelectionCount
        {
            get { return selection.Count; }
        }

        /// <summary>
        /// The view shows the figure it was given, or else all of its drawing.
        /// </summary>
        public EWRectangle ViewBounds
        {
            // Without a figure, the bounds of all the drawing's figures.
            get { return figure != null ? figure.Bounds : drawing.BoundingRectForList(drawing.AllFigures); }
        }

        public EWImmutablePoint ViewPosition
        {
            // Always the origin, since the view never scrolls.
            get { return new EWImmutablePoint(0, 0); }
        }

        public Figure Figure
        {
            set
            {
                figure = value;
            }
        }

        public float Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value;
            }
        }

        public VirtualDrawingView()
        {
            selection = new List<Figure>();
        }

        /// <summary>
        /// A view with no screen draws no decorations.
        /// </summary>
        public void AddDecoration(DrawingViewDecoration aDecoration)
        {
        }

        public void AddSelection(Figure aFigure)
        {
            selection.Add(aFigure);
            // Raised after every change, even for a duplicate add.
            selectionChanged?.Invoke(this);
        }

        public void ClearSelection()
        {
            selection.Clear();
            // Raised even when the selection was already empty.
            selectionChanged?.Invoke(this);
        }

        public bool IsSelected(Figure aFigure)
        {
            return selection.Contains(aFigure);
        }

        public void RemoveDecoration(DrawingViewDecoration aDecoration)
        {
        }

        public void RemoveSelection(Figure aFigure)
        {
            selection.Remove(aFigure);
            // Raised even when the figure was not selected and nothing was removed.
            selectionChanged?.Invoke(this);
        }

        public void ScrollView(float dx, float dy)
        {
        }

        public void ShowTextEditorFor(Textual aTextual)
        {
        }

        /// <summary>
        /// Changes nothing and raises no event.
        /// </summary>
        public void ToggleSelection(Figure aFigure)
        {
        }

        /// <summary>
        /// Nothing is shown, so there is nothing to redraw.
        /// </summary>
        public void InvalidateForeground()
        {
        }

        /// <summary>
        /// Changes made through a view with no screen are not undone.
        /// </summary>
        public void registerUndo<T>(T aTarget, Action<T> aSelector)
        {
        }

        /// <summary>
        /// Does nothing; Zoom keeps its value.
        /// </summary>
        public void ZoomToFit()
        {
        }
    }
}
