using System;
using System.Collections.Generic;
using System.Linq;
using Meltetix.Actions;
using IxdeRia.Actions.Arrangement;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for commands run once on the selection. Subclasses receive the view and a copy of the
    /// selected figures. Whatever the command registers for undo, directly or through the figures
    /// it changes, becomes one undo step.
    /// </summary>
    public abstract class UndoAwareSelectionAction : ContextualAction {

        /// <summary>
        /// The view of the running command, for the undo helpers.
        /// </summary>
        protected DrawingView drawingView;

        protected abstract void InvokeImpl(DrawingView drawingView, List<Figure> copyOfSelectedFigures);

        /// <summary>
        /// Defaults to -1. The align subclasses override it with -2 and DistributeAction with -3,
        /// so each type picks its own value. Its size is the least number of selected figures the
        /// command needs.
        /// </summary>
        protected virtual int ApplicableCount {
            get { return -1; }
        }

        /// <summary>
        /// Names the undo step; unset, the step takes the command's class name.
        /// </summary>
        public string UndoActionName { get; set; }

        protected UndoAwareSelectionAction() {
        }

        public bool GetEnabled(object aContext) {
            DrawingView vView = aContext as DrawingView;
            return vView != null && vView.SelectionCount >= Math.Abs(ApplicableCount);
        }

        public void Invoke(object context) {
            DrawingView vView = (DrawingView) context;
            List<Figure> vCopy = new List<Figure>(vView.SelectedFigures);
            drawingView = vView;
            InOneStep(vView, () => InvokeImpl(vView, vCopy));
        }

        /// <summary>
        /// Runs aAction so that all it registers on the view's undo manager is undone in one step.
        /// </summary>
        internal static void InOneStep(DrawingView aView, Action aAction) {
            UndoManager vManager = UndoManagerOf(aView);
            vManager.BeginGroup();
            try {
                aAction();
            } finally {
                vManager.EndGroup(0);
            }
        }

        /// <summary>
        /// Opens, unless aOpen is already open, the step a continuous edit of a value action
        /// fills: what is registered until CloseEdit is undone in one step.
        /// </summary>
        internal static UndoManager OpenEdit(UndoManager aOpen, DrawingView aView) {
            if (aOpen != null) {
                return aOpen;
            }
            UndoManager vManager = UndoManagerOf(aView);
            vManager.BeginGroup();
            return vManager;
        }

        internal static UndoManager CloseEdit(UndoManager aOpen) {
            if (aOpen != null) {
                aOpen.EndGroup(0);
            }
            return null;
        }

        internal static UndoManager UndoManagerOf(DrawingView aView) {
            return DrawingFactories.UndoManagerFactory.ManagerFor(aView);
        }

        /// <summary>
        /// Registers putting the figure back as it is now: the path of a path figure, the bounds
        /// of a figure sized from its bounds, else its position. Call it before changing the
        /// figure.
        /// </summary>
        protected void RegisterUndos(Figure aFigure) {
            PathFigure vPathFigure = aFigure as PathFigure;
            SizeableFromBounds vSizeable = aFigure as SizeableFromBounds;
            if (vPathFigure != null) {
                EWPath vOld = vPathFigure.Path.Clone();
                EWPath vNew = null;
                AddUndoRedo(() => { vNew = vPathFigure.Path.Clone(); vPathFigure.SetPath(vOld.Clone(), false); },
                            () => vPathFigure.SetPath(vNew.Clone(), false));
            } else if (vSizeable != null) {
                EWRectangle vOld = aFigure.Bounds.Clone();
                EWRectangle vNew = null;
                AddUndoRedo(() => { vNew = aFigure.Bounds.Clone(); vSizeable.SetBounds(vOld); },
                            () => vSizeable.SetBounds(vNew));
            } else {
                EWRectangle vOld = aFigure.Bounds.Clone();
                EWRectangle vNew = null;
                AddUndoRedo(() => { vNew = aFigure.Bounds.Clone(); aFigure.MoveTo(vOld.x, vOld.y); },
                            () => aFigure.MoveTo(vNew.x, vNew.y));
            }
        }

        /// <summary>
        /// Registers putting the view's selection back as it is now. Call it before the command
        /// changes the selection.
        /// </summary>
        protected void RegisterUndos(DrawingView aDrawingView) {
            List<Figure> vOld = new List<Figure>(aDrawingView.SelectedFigures);
            List<Figure> vNew = null;
            AddUndoRedo(() => { vNew = new List<Figure>(aDrawingView.SelectedFigures); Select(aDrawingView, vOld); },
                        () => Select(aDrawingView, vNew));
        }

        /// <summary>
        /// Takes aOld out of the drawing and selects aNew in their place, the rest of the
        /// selection staying selected. Undo puts both back.
        /// </summary>
        protected void ReplaceFigures(DrawingView aDrawingView, List<Figure> aOld, List<Figure> aNew) {
            RegisterUndos(aDrawingView);
            List<Figure> vSelection = aDrawingView.SelectedFigures.Where(_ => !aOld.Contains(_)).Concat(aNew).ToList();
            foreach (Figure vFigure in aOld.OrderByDescending(_ => FigureOrder.ParentOf(_).Figures.IndexOf(_)).ToList()) {
                RemoveInPlace(vFigure);
            }
            Select(aDrawingView, vSelection);
        }

        /// <summary>
        /// Takes the figure out of its parent; undo puts it back where it stood. The removal's own
        /// undo appends it in front, so it is brought to the front first, and undo then moves it
        /// back to its index.
        /// </summary>
        protected static void RemoveInPlace(Figure aFigure) {
            CompositeFigure vParent = FigureOrder.ParentOf(aFigure);
            vParent.SetIndex(aFigure, vParent.Count - 1);
            vParent.Remove(aFigure);
        }

        private static void Select(DrawingView aDrawingView, List<Figure> aFigures) {
            aDrawingView.ClearSelection();
            aFigures.ForEach(aDrawingView.AddSelection);
        }

        /// <summary>
        /// Registers a step that knows both ways, under the command's undo name.
        /// </summary>
        protected void AddUndoRedo(Action aUndo, Action aRedo) {
            UndoManagerOf(drawingView).AddUndoRedo(UndoActionName ?? GetType().Name, aUndo, aRedo);
        }
    }
}
