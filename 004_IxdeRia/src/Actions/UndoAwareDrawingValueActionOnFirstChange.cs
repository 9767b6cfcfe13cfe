using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Document;
using Meltetix.Undo;

namespace IxdeRia.Actions {

	/// <summary>
	/// Registers undo only on the first SetValue after ResetState, using the value from before any
	/// change. A continuous edit therefore undoes as one step.
	/// </summary>
	public abstract class UndoAwareDrawingValueActionOnFirstChange<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
		protected abstract TValue GetValue(DrawingFigure aFigure);
        protected abstract void SetValueImpl(DrawingFigure aFigure, TValue aValue);

        protected abstract void RegisterUndo(DrawingFigure aFigure, TValue aValue);
        private bool dirty;
        private TValue undoValue;

        protected UndoAwareDrawingValueActionOnFirstChange() {
        }
		
		public bool Dirty {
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
			if (!this.dirty) {
				this.dirty = true;
				// Read before SetValueImpl runs; reading it afterwards would record the new value.
				this.undoValue = this.GetValue(vFigure);
				this.RegisterUndo(vFigure, this.undoValue);
			}
			this.SetValueImpl(vFigure, aValue);
        }

		/// <summary>
		/// Applied as a final value, so it also registers undo when the action is not yet dirty.
		/// </summary>
		public void SetDefaultValue(object aDrawingView, TValue aValue) {
			this.SetValue(aDrawingView, aValue, true);
		}

        protected void RegisterUndos(DrawingView aDrawingView, UndoManager aUndoManager) {
        }
    }
}
