using System.Collections.Generic;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Preferences;
using Meltetix.Undo;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for value actions that set the same value on every selected figure. Each figure's value
    /// is kept in a map so its undo can be registered later.
    /// </summary>
    public abstract class UndoAwareSelectionValueAction<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
        /// <summary>
        /// Kept together with defaultsId, which the Preferences import suggests names a stored
        /// default.
        /// </summary>
        private readonly TValue defaultValue;
        private readonly string defaultsId;
        /// <summary>
        /// Flag passed by the three-argument constructor; the others leave it false.
        /// </summary>
        private readonly bool handleParents;

        /// <summary>
        /// Keyed by figure, so each figure's value is held at most once.
        /// </summary>
        private readonly Dictionary<Figure, TValue> values = new Dictionary<Figure, TValue>();

        private bool dirty;
        /// <summary>
        /// Write-only flag; only its storage is shown here.
        /// </summary>
        private bool nullable;
        private bool registerUndosOnFinal;

        protected abstract TValue GetValue(Figure aFigure);

        protected abstract void SetValueImpl(Figure aFigure, TValue aValue);

        protected abstract void RegisterUndo(Figure aFigure, TValue aValue);

        protected abstract bool IsInstance(Figure aFigure);

        protected UndoAwareSelectionValueAction() {
        }

        protected UndoAwareSelectionValueAction(string aDefaultsId, TValue aDefaultValue) {
        }

        protected UndoAwareSelectionValueAction(string aDefaultsId, TValue aDefaultValue, bool aHandleParents) {
        }

        public System.Type ValueType {
            get { return typeof (TValue); }
        }

        public bool Nullable {
            set { nullable = value; }
        }

        public bool Dirty {
            set { dirty = value; }
        }

        public bool RegisterUndosOnFinal {
            set { registerUndosOnFinal = value; }
        }

        /// <summary>
        /// Drops every captured figure value and clears dirty before a new edit starts.
        /// </summary>
        public void ResetState() {
            values.Clear();
            dirty = false;
        }
                
        public void SetValue(object aDrawingView, TValue aValue, bool aFinal) {
        }

        public virtual void SetDefaultValue(object aDrawingView, TValue aValue) {
        }

        private void GetValues(Figure aFigure) {
        }

        private void SetValues(Figure aFigure, TValue aValue) {
        }

        protected void RegisterUndos(object aDrawingView) {
        }

        private void RegisterUndo(Figure aFigure) {
        }
    }
}
