using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Undo.Changes;
using Meltetix.Undo;

namespace IxdeRia.Actions {

	/// <summary>
	/// Registers undo only on the first SetValue after ResetState, using the value from before any
	/// change. A continuous edit therefore undoes as one step; its final value ends it.
	/// </summary>
	public abstract class UndoAwareDrawingValueActionOnFirstChange<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
		protected abstract TValue GetValue(DrawingFigure aFigure);
        protected abstract void SetValueImpl(DrawingFigure aFigure, TValue aValue);

        protected abstract void RegisterUndo(DrawingFigure aFigure, TValue aValue);
        private bool dirty;
        private TValue undoValue;
        /// <summary>
        /// The view and drawing of the running SetValue, for the drawing helpers.
        /// </summary>
        private DrawingView drawingView;
        private DrawingFigure drawing;

        protected UndoAwareDrawingValueActionOnFirstChange() {
        }
		
		public bool Dirty {
			get {
				return this.dirty;
			}
			set {
				this.dirty = value;
			}
		}
		
		public Type ValueType {
			get {
				return typeof(TValue);
			}
		}

		/// <summary>
		/// Has no effect here, because undo always follows the first change.
		/// </summary>
		public bool RegisterUndosOnFinal {
			set {
			}
		}
		
        public void ResetState() {
            this.dirty = false;
        }
        
        public void SetValue(object aContext, TValue aValue, bool aFinal) {
            // aContext must be a DrawingView. Any other type throws InvalidCastException.
            DrawingView vDrawingView = (DrawingView) aContext;
			DrawingFigure vFigure = vDrawingView.Drawing;
			this.drawingView = vDrawingView;
			this.drawing = vFigure;
			if (!this.dirty) {
				this.dirty = true;
				// Read before SetValueImpl runs; reading it afterwards would record the new value.
				this.undoValue = this.GetValue(vFigure);
				this.RegisterUndo(vFigure, this.undoValue);
			}
			this.SetValueImpl(vFigure, aValue);
			if (aFinal) {
				this.ResetState();
			}
        }

		/// <summary>
		/// Applied as a final value, so it also registers undo when the action is not yet dirty.
		/// </summary>
		public void SetDefaultValue(object aDrawingView, TValue aValue) {
			this.SetValue(aDrawingView, aValue, true);
		}

        protected void SetDrawingProperty(Action<DrawingFigure> aSetter) {
            aSetter(this.drawing);
        }

        protected PropertyChange<T> RegisterDrawingPropertyChangeForUndo<T>(string aLabel, Func<DrawingFigure, T> aGetter, Action<DrawingFigure, T> aSetter) {
            return new PropertyChange<T>(aLabel, aGetter, aSetter);
        }

        /// <summary>
        /// Registers putting back the value aChange reads from the drawing now. The redo sets the
        /// value the drawing holds when the step is undone.
        /// </summary>
        protected void RegisterUndoForDrawing<T>(PropertyChange<T> aChange) {
            DrawingFigure vDrawing = this.drawing;
            T vOld = aChange.GetValue(vDrawing);
            T vNew = vOld;
            UndoAwareSelectionAction.UndoManagerOf(this.drawingView).AddUndoRedo(aChange.Label,
                () => { vNew = aChange.GetValue(vDrawing); aChange.SetValue(vDrawing, vOld); },
                () => aChange.SetValue(vDrawing, vNew));
        }
    }
}
