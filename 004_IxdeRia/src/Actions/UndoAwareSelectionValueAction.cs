using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;
using IxdeRia.Extensions.Defaults;
using IxdeRia.Undo.Changes;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for value actions that set the same value on every selected figure. Each figure's value
    /// is kept in a map so its undo can be registered later.
    /// The context is a drawing view (its selected figures that are not locked take the value) or
    /// one figure. RegisterUndo(figure, value) is called while the figure still holds its old
    /// value, once per figure and edit: it registers what puts the old value back, and may apply
    /// the value itself. Everything an edit registers, up to its final value, is one undo step.
    /// </summary>
    public abstract class UndoAwareSelectionValueAction<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
        /// <summary>
        /// Kept together with defaultsId, the key SetDefaultValue stores the default under in the
        /// view's defaults provider.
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
        /// The undo manager whose step the running edit fills, until its final value.
        /// </summary>
        private UndoManager edit;
        /// <summary>
        /// Write-only flag; only its storage is shown here.
        /// </summary>
        private bool nullable;
        private bool registerUndosOnFinal;

        /// <summary>
        /// Announces each value set; null unless given.
        /// </summary>
        private readonly NotifyingUndoAwareValueAction<TValue> notifier;

        /// <summary>
        /// The view and the figures of the running SetValue, for the selection helpers.
        /// </summary>
        private DrawingView drawingView;
        private List<Figure> figures = new List<Figure>();

        protected abstract TValue GetValue(Figure aFigure);

        protected abstract void SetValueImpl(Figure aFigure, TValue aValue);

        protected abstract void RegisterUndo(Figure aFigure, TValue aValue);

        protected abstract bool IsInstance(Figure aFigure);

        protected UndoAwareSelectionValueAction() {
        }

        protected UndoAwareSelectionValueAction(string aDefaultsId, TValue aDefaultValue) {
            defaultsId = aDefaultsId;
            defaultValue = aDefaultValue;
        }

        protected UndoAwareSelectionValueAction(string aDefaultsId, TValue aDefaultValue, bool aHandleParents) : this(aDefaultsId, aDefaultValue) {
            handleParents = aHandleParents;
        }

        /// <summary>
        /// Every value set is also set on aNotifier, which raises its ValueUpdated.
        /// </summary>
        protected UndoAwareSelectionValueAction(NotifyingUndoAwareValueAction<TValue> aNotifier) {
            notifier = aNotifier;
        }

        public System.Type ValueType {
            get { return typeof (TValue); }
        }

        public bool Nullable {
            set { nullable = value; }
        }

        public bool Dirty {
            get { return dirty; }
            set { dirty = value; }
        }

        /// <summary>
        /// When set, the figures take each value at once but undo is registered only with the
        /// final value, from the values they had before the edit.
        /// </summary>
        public bool RegisterUndosOnFinal {
            set { registerUndosOnFinal = value; }
        }

        /// <summary>
        /// The name of the undo steps this action registers.
        /// </summary>
        protected string Label {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Drops every captured figure value and clears dirty before a new edit starts.
        /// </summary>
        public void ResetState() {
            values.Clear();
            dirty = false;
            edit = UndoAwareSelectionAction.CloseEdit(edit);
        }

        /// <summary>
        /// A final value ends the edit: the next SetValue starts a new one.
        /// </summary>
        public void SetValue(object aDrawingView, TValue aValue, bool aFinal) {
            figures = SelectedFigures(aDrawingView).Where(IsInstance).ToList();
            drawingView = aDrawingView as DrawingView ?? ((Figure) aDrawingView).DrawingView;
            edit = UndoAwareSelectionAction.OpenEdit(edit, drawingView);
            foreach (Figure vFigure in figures.Where(_ => !values.ContainsKey(_)).ToList()) {
                GetValues(vFigure);
                if (!registerUndosOnFinal) {
                    RegisterUndo(vFigure, aValue);
                }
            }
            foreach (Figure vFigure in figures) {
                SetValues(vFigure, aValue);
            }
            if (aFinal && registerUndosOnFinal) {
                RegisterUndos(aDrawingView);
            }
            dirty = true;
            if (aFinal) {
                ResetState();
            }
            if (notifier != null) {
                notifier.SetValue(aDrawingView, aValue, aFinal);
            }
        }

        /// <summary>
        /// Stores the default new figures take in the view's defaults provider, when the action
        /// was given a key.
        /// </summary>
        public virtual void SetDefaultValue(object aDrawingView, TValue aValue) {
            if (defaultsId != null) {
                ((DrawingView) aDrawingView).SetDefaultValue(defaultsId, aValue);
            }
        }

        private void GetValues(Figure aFigure) {
            values[aFigure] = GetValue(aFigure);
        }

        private void SetValues(Figure aFigure, TValue aValue) {
            SetValueImpl(aFigure, aValue);
        }

        protected void RegisterUndos(object aDrawingView) {
            foreach (Figure vFigure in values.Keys) {
                RegisterUndo(vFigure);
            }
        }

        /// <summary>
        /// Puts the figure's old value back for RegisterUndo, then sets the value it had again.
        /// </summary>
        private void RegisterUndo(Figure aFigure) {
            TValue vValue = GetValue(aFigure);
            SetValueImpl(aFigure, values[aFigure]);
            RegisterUndo(aFigure, vValue);
            SetValueImpl(aFigure, vValue);
        }

        /// <summary>
        /// The figures a context stands for: the figure itself, or the selected figures of a view
        /// that are not locked.
        /// </summary>
        private static List<Figure> SelectedFigures(object aContext) {
            Figure vFigure = aContext as Figure;
            if (vFigure != null) {
                return new List<Figure> { vFigure };
            }
            return ((DrawingView) aContext).SelectedFigures.Where(_ => !_.LockedInDrawing).ToList();
        }

        #region Helpers for subclasses

        /// <summary>
        /// Registers a step that runs aUndo on aTarget, and aRedo when it is redone.
        /// </summary>
        protected void DoWithUndo<T>(string aLabel, T aTarget, Action<T> aRedo, Action<T> aUndo) {
            UndoAwareSelectionAction.UndoManagerOf(drawingView).AddUndoRedo(aLabel, () => aUndo(aTarget), () => aRedo(aTarget));
        }

        /// <summary>
        /// Runs aAction on each selected figure of type T of the view.
        /// </summary>
        protected void EachSelectedFigure<T>(object aDrawingView, Action<T> aAction) where T : class {
            SelectedFigures(aDrawingView).OfType<T>().ToList().ForEach(aAction);
        }

        /// <summary>
        /// Runs aAction on each figure of type T that the running SetValue sets.
        /// </summary>
        protected void SetSelectedFiguresProperty<T>(Action<T> aAction) where T : class {
            figures.OfType<T>().ToList().ForEach(aAction);
        }

        protected void SetSelectedFiguresStrokeProperty(Action<Stroked> aAction) {
            SetSelectedFiguresProperty(aAction);
        }

        protected void SetSelectedFiguresBlendableProperty(Action<Blendable> aAction) {
            SetSelectedFiguresProperty(aAction);
        }

        /// <summary>
        /// A change of the property aProperty reads, such as vCircle => vCircle.Radius: it reads
        /// and writes that property.
        /// </summary>
        protected PropertyChange<T> RegisterPropertyChangeForUndo<TFigure, T>(string aLabel, Expression<Func<TFigure, T>> aProperty) {
            ParameterExpression vValue = Expression.Parameter(typeof(T));
            Action<TFigure, T> vSetter = Expression.Lambda<Action<TFigure, T>>(Expression.Assign(aProperty.Body, vValue), aProperty.Parameters[0], vValue).Compile();
            return new PropertyChange<T>(aLabel, aProperty.Compile(), vSetter);
        }

        /// <summary>
        /// Registers putting back, on each figure the running SetValue sets, the value aChange
        /// reads from it now.
        /// </summary>
        protected void RegisterUndoForSelectedFiguresProperty<T>(PropertyChange<T> aChange) {
            RegisterUndoForSelectedFigures<Figure, T>(aChange);
        }

        protected void RegisterUndoForSelectedStrokedFigures<T>(PropertyChange<T> aChange) {
            RegisterUndoForSelectedFigures<Stroked, T>(aChange);
        }

        protected void RegisterUndoForSelectedFiguresBlendableProperty<T>(PropertyChange<T> aChange) {
            RegisterUndoForSelectedFigures<Blendable, T>(aChange);
        }

        /// <summary>
        /// The redo sets the value the figure holds when the step is undone.
        /// </summary>
        private void RegisterUndoForSelectedFigures<TFigure, T>(PropertyChange<T> aChange) where TFigure : class {
            foreach (TFigure vFigure in figures.OfType<TFigure>()) {
                T vOld = aChange.GetValue(vFigure);
                T vNew = vOld;
                UndoAwareSelectionAction.UndoManagerOf(drawingView).AddUndoRedo(aChange.Label,
                    () => { vNew = aChange.GetValue(vFigure); aChange.SetValue(vFigure, vOld); },
                    () => aChange.SetValue(vFigure, vNew));
            }
        }

        #endregion
    }
}
