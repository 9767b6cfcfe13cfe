using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for value actions that read and write one value on a DrawingFigure and register undo
    /// through an UndoContext. It keeps a single undo value, not one per figure.
    /// </summary>
    public abstract class UndoAwareDrawingValueAction<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
        private bool dirty;
        private bool registerUndosOnFinal;
        /// <summary>
        /// Holds the value captured for undo; ResetState returns it to default(TValue).
        /// </summary>
        private TValue undoValue;

        protected abstract TValue GetValue(DrawingFigure aFigure);

        protected abstract void SetValueImpl(DrawingFigure aFigure, TValue aValue);

        protected abstract void RegisterUndo(DrawingFigure aFigure, TValue aValue, UndoContext aContext);

        /// <summary>
        /// Write-only flag; ResetState clears it together with the captured undo value.
        /// </summary>
        public bool Dirty {
            set { dirty = value; }
        }

        public System.Type ValueType {
            get { return typeof (TValue); }
        }

        /// <summary>
        /// Write-only switch naming when undos are registered; only its storage is shown here.
        /// </summary>
        public bool RegisterUndosOnFinal {
            set { registerUndosOnFinal = value; }
        }

        protected UndoAwareDrawingValueAction() {
        }

        /// <summary>
        /// Clears the captured undo value and the dirty flag so the next edit starts with nothing
        /// recorded.
        /// </summary>
        public void ResetState() {
            undoValue = default(TValue);
            dirty = false;
        }

        public void SetValue(object aContext, TValue aValue, bool aFinal) {
        }

        public void SetDefaultValue(object aDrawingView, TValue aValue) {
        }

        protected void RegisterUndos(DrawingView aDrawingView, UndoManager aUndoManager) {
        }
    }
}
