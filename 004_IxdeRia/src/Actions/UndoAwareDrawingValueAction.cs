using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Undo.Changes;
using Meltetix.Undo;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for value actions that read and write one value on a DrawingFigure and register undo
    /// through an UndoContext. It keeps a single undo value, not one per figure.
    /// RegisterUndo is called while the drawing still holds its old value; its UndoContext is
    /// null, as the step it registers into is already open on the view's undo manager.
    /// </summary>
    public abstract class UndoAwareDrawingValueAction<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
        private bool dirty;
        /// <summary>
        /// The undo manager whose step the running edit fills, until its final value.
        /// </summary>
        private UndoManager edit;
        private bool registerUndosOnFinal;
        /// <summary>
        /// Holds the value captured for undo; ResetState returns it to default(TValue).
        /// </summary>
        private TValue undoValue;
        /// <summary>
        /// The view and drawing of the running SetValue, for the drawing helpers.
        /// </summary>
        private DrawingView drawingView;
        private DrawingFigure drawing;

        protected abstract TValue GetValue(DrawingFigure aFigure);

        protected abstract void SetValueImpl(DrawingFigure aFigure, TValue aValue);

        protected abstract void RegisterUndo(DrawingFigure aFigure, TValue aValue, UndoContext aContext);

        /// <summary>
        /// ResetState clears it together with the captured undo value.
        /// </summary>
        public bool Dirty {
            get { return dirty; }
            set { dirty = value; }
        }

        public System.Type ValueType {
            get { return typeof (TValue); }
        }

        /// <summary>
        /// When set, the drawing takes each value at once but undo is registered only with the
        /// final value, from the value it had before the edit.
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
            edit = UndoAwareSelectionAction.CloseEdit(edit);
        }

        /// <summary>
        /// aContext is a DrawingView. A final value ends the edit: the next SetValue starts a new
        /// one.
        /// </summary>
        public void SetValue(object aContext, TValue aValue, bool aFinal) {
            drawingView = (DrawingView) aContext;
            drawing = drawingView.Drawing;
            edit = UndoAwareSelectionAction.OpenEdit(edit, drawingView);
            if (!dirty) {
                dirty = true;
                undoValue = GetValue(drawing);
                if (!registerUndosOnFinal) {
                    RegisterUndo(drawing, aValue, null);
                }
            }
            SetValueImpl(drawing, aValue);
            if (aFinal && registerUndosOnFinal) {
                RegisterUndos(drawingView, UndoAwareSelectionAction.UndoManagerOf(drawingView));
            }
            if (aFinal) {
                ResetState();
            }
        }

        /// <summary>
        /// The drawing is the target, so its default is set as a final value.
        /// </summary>
        public void SetDefaultValue(object aDrawingView, TValue aValue) {
            SetValue(aDrawingView, aValue, true);
        }

        /// <summary>
        /// Puts the drawing's value from before the edit back for RegisterUndo, then sets the
        /// value it had again.
        /// </summary>
        protected void RegisterUndos(DrawingView aDrawingView, UndoManager aUndoManager) {
            TValue vValue = GetValue(drawing);
            SetValueImpl(drawing, undoValue);
            RegisterUndo(drawing, vValue, null);
            SetValueImpl(drawing, vValue);
        }

        protected void SetDrawingProperty(Action<DrawingFigure> aSetter) {
            aSetter(drawing);
        }

        /// <summary>
        /// Registers putting back the value aChange reads from the drawing now. The redo sets the
        /// value the drawing holds when the step is undone.
        /// </summary>
        protected void RegisterUndoForDrawingProperty<T>(PropertyChange<T> aChange) {
            DrawingFigure vDrawing = drawing;
            T vOld = aChange.GetValue(vDrawing);
            T vNew = vOld;
            UndoAwareSelectionAction.UndoManagerOf(drawingView).AddUndoRedo(aChange.Label,
                () => { vNew = aChange.GetValue(vDrawing); aChange.SetValue(vDrawing, vOld); },
                () => aChange.SetValue(vDrawing, vNew));
        }
    }
}
