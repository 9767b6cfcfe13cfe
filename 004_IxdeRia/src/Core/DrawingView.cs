using System;
using System.Collections.Generic;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Core
{
    /// <summary>
    /// A view of one drawing: selection, zoom and scroll position, decorations, active tool and
    /// undo. Points go from drawing to view as drawing * zoom - view position + pixel shift.
    /// </summary>
    public interface DrawingView
    {
        /// <summary>
        /// The view that last took a drawing. Used where no view is at hand.
        /// </summary>
        static DrawingView activeView;

        /// <summary>
        /// Registers an undoable change, already done, on the active view's undo manager.
        /// </summary>
        static void AddUndoRedo(string aLabel, Action aUndo, Action aRedo)
        {
            ((UndoAware)activeView).UndoManager.AddUndoRedo(aLabel, aUndo, aRedo);
        }

        event Action<Tool> ToolActivated;
        event Action<Tool> ToolDeactivated;
        event Action<DrawingView, DrawingFigure> DrawingAddedToView;
        event Action<DrawingView, DrawingFigure> DrawingRemovedFromView;
        event Action<DrawingView> SelectionChanged;
        event Action<DrawingView, float> Zoomed;
        event DrawingViewEventHandler DrawingViewEventHandlers;

        DrawingFigure Drawing { get; }

        Tool ActiveTool { set; }

        float Zoom { get; set; }

        /// <summary>
        /// Scroll offset in view pixels.
        /// </summary>
        EWImmutablePoint ViewPosition { get; }

        /// <summary>
        /// View pixels per drawing unit.
        /// </summary>
        float ScaleFactor
        {
            get { return Zoom; }
        }

        UnitOfMeasure Units { get; set; }

        FigureFactory FigureFactory { get; }

        IEnumerable<Figure> SelectedFigures { get; }

        int SelectionCount { get; }

        /// <summary>
        /// The last touch in view coordinates.
        /// </summary>
        EWPoint MouseViewPos { get; }

        /// <summary>
        /// Maps drawing points to view points.
        /// </summary>
        TransformMapping RectTransformMapping { get; }

        /// <summary>
        /// Maps points of the view to the scrolled content (adds the view position).
        /// </summary>
        TransformMapping ScrollingViewTransformMapping { get; }

        /// <summary>
        /// The result of the last TransformPoint.
        /// </summary>
        EWPoint TargetPoint
        {
            get { return RectTransformMapping.TargetPoint; }
        }

        /// <summary>
        /// Maps a drawing point to the view; the result is left in TargetPoint.
        /// </summary>
        void TransformPoint(float x, float y)
        {
            RectTransformMapping.TransformPoint(x, y);
        }

        bool IsSelected(Figure aFigure);

        /// <summary>
        /// The handles a selected figure shows and is dragged by, last first.
        /// </summary>
        IEnumerable<Handle> HandlesOf(Figure aFigure)
        {
            return aFigure.HandlesInReverse;
        }

        void AddSelection(Figure aFigure);

        void RemoveSelection(Figure aFigure);

        void ClearSelection();

        void AddDecoration(DrawingViewDecoration aDecoration);

        void RemoveDecoration(DrawingViewDecoration aDecoration);

        void ScrollView(float dx, float dy);

        void InvalidateForeground();

        /// <summary>
        /// A drawing has one unit of measure, whatever the index.
        /// </summary>
        UnitOfMeasure UnitOfMeasureForIndex(int aIndex)
        {
            return Units;
        }

        /// <summary>
        /// Runs a value action on a context as a final value, the way a menu would.
        /// </summary>
        void Do<T>(Meltetix.Actions.ValueAction<T> aAction, object aContext, T aValue)
        {
            aAction.SetValue(aContext, aValue, true);
        }

        /// <summary>
        /// Registers an undo that runs aSelector on aTarget.
        /// </summary>
        void registerUndo<T>(T aTarget, Action<T> aSelector);
    }
}
