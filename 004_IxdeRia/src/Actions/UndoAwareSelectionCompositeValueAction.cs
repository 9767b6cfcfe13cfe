using System.Collections.Generic;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Util;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for value actions that read and write one value across the whole selection at once,
    /// rather than figure by figure.
    /// </summary>
    public abstract class UndoAwareSelectionCompositeValueAction<TValue> : ValueAction<TValue> {
        /// <summary>
        /// Per-figure values kept as object, so one map can hold whatever GetValueForUndo returns.
        /// </summary>
        private readonly Dictionary<Figure, object> values;

        private UndoBehavior behavior;
        private bool dirty;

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

        public UndoBehavior UndoBehavior {
            set { behavior = value; }
        }

        /// <summary>
        /// Write-only flag; only its storage is shown here.
        /// </summary>
        public bool Dirty {
            set { dirty = value; }
        }

        public System.Type ValueType {
            get { return typeof (TValue); }
        }

        protected UndoAwareSelectionCompositeValueAction() {
        }

        public void SetValue(object aContext, TValue aValue, bool aFinal) {
        }

        private void GetValuesForUndo(DrawingView aDrawingView) {
        }

        private void RegisterUndos(DrawingView aDrawingView) {
        }
    }
}
