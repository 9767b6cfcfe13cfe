using System.Collections.Generic;
using System.Linq;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for value actions that read and write one value across the whole selection at once,
    /// rather than figure by figure. The context is a drawing view; its selected figures that are
    /// not locked and are IsInstance take part. RegisterUndo gets a figure and the value
    /// GetValueForUndo read from it before the edit, and registers putting it back. Everything
    /// an edit registers, up to its final value, is one undo step.
    /// </summary>
    public abstract class UndoAwareSelectionCompositeValueAction<TValue> : ValueAction<TValue> {
        /// <summary>
        /// Per-figure values kept as object, so one map can hold whatever GetValueForUndo returns.
        /// </summary>
        private readonly Dictionary<Figure, object> values = new Dictionary<Figure, object>();

        private UndoBehavior behavior;
        private bool dirty;
        /// <summary>
        /// The undo manager whose step the running edit fills, until its final value.
        /// </summary>
        private UndoManager edit;

        protected abstract TValue GetValueFromSelection(IEnumerable<Figure> aSelectedFigures);

        /// <summary>
        /// Reads the value of one figure for undo; IsInstance selects which figures take part.
        /// </summary>
        protected abstract TValue GetValueForUndo(Figure aFigure);

        protected abstract bool IsInstance(Figure aFigure);

        /// <summary>
        /// Takes the stored value as object, so each subclass must cast it back to TValue.
        /// </summary>
        protected abstract void RegisterUndo(Figure aFigure, object aValue);

        protected abstract void SetValueForSelection(IEnumerable<Figure> aSelectedFigures, TValue aValue);

        protected abstract bool IsToolApplicable(DrawingView aDrawingView, IEnumerable<Figure> aSelectedFigures);

        /// <summary>
        /// OnFinal, the default, registers the undo step with the final value; OnFirstChange with
        /// the first value of an edit.
        /// </summary>
        public UndoBehavior UndoBehavior {
            set { behavior = value; }
        }

        public bool Dirty {
            get { return dirty; }
            set { dirty = value; }
        }

        public System.Type ValueType {
            get { return typeof (TValue); }
        }

        protected UndoAwareSelectionCompositeValueAction() {
        }

        /// <summary>
        /// The value the figures taking part have together now.
        /// </summary>
        public TValue GetValue(object aContext) {
            return GetValueFromSelection(Figures((DrawingView) aContext));
        }

        public bool GetEnabled(object aContext) {
            DrawingView vView = aContext as DrawingView;
            return vView != null && IsToolApplicable(vView, vView.SelectedFigures);
        }

        /// <summary>
        /// A final value ends the edit: the next SetValue starts a new one.
        /// </summary>
        public void SetValue(object aContext, TValue aValue, bool aFinal) {
            DrawingView vView = (DrawingView) aContext;
            edit = UndoAwareSelectionAction.OpenEdit(edit, vView);
            if (!dirty) {
                dirty = true;
                GetValuesForUndo(vView);
                if (behavior == UndoBehavior.OnFirstChange) {
                    RegisterUndos(vView);
                }
            }
            SetValueForSelection(values.Keys.ToList(), aValue);
            if (aFinal && behavior == UndoBehavior.OnFinal) {
                RegisterUndos(vView);
            }
            if (aFinal) {
                dirty = false;
                values.Clear();
                edit = UndoAwareSelectionAction.CloseEdit(edit);
            }
        }

        private List<Figure> Figures(DrawingView aDrawingView) {
            return aDrawingView.SelectedFigures.Where(_ => !_.LockedInDrawing && IsInstance(_)).ToList();
        }

        private void GetValuesForUndo(DrawingView aDrawingView) {
            foreach (Figure vFigure in Figures(aDrawingView)) {
                values[vFigure] = GetValueForUndo(vFigure);
            }
        }

        private void RegisterUndos(DrawingView aDrawingView) {
            foreach (KeyValuePair<Figure, object> vEntry in values) {
                RegisterUndo(vEntry.Key, vEntry.Value);
            }
        }
    }
}
