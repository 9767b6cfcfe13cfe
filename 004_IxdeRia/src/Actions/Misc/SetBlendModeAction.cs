/*
 * Sets the blend mode of the selected Blendable figures as an undoable value action. IsInstance
 * accepts only Blendable, and GetValue reads the mode through that cast.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;

namespace IxdeRia.Actions.Misc {
	public class SetBlendModeAction : UndoAwareSelectionValueAction<EWBlendMode> {
		protected override EWBlendMode GetValue(Figure aFigure) {
			return ((Blendable) aFigure).BlendMode;
		}

		protected override bool IsInstance(Figure aFigure) {
			return aFigure is Blendable;
		}

		/// <summary>
		/// Goes through the SetBlendMode extension, so each changed figure also invalidates its
		/// background.
		/// </summary>
		protected override void SetValueImpl(Figure aFigure, EWBlendMode aValue) {
			this.SetSelectedFiguresBlendableProperty((Blendable aBlendable) => aBlendable.SetBlendMode(aValue));
		}

		/// <summary>
		/// The undo setter also goes through SetBlendMode, so undoing and redoing invalidate the
		/// background just as the first change does.
		/// </summary>
		protected override void RegisterUndo(Figure aFigure, EWBlendMode aValue) {
			this.RegisterUndoForSelectedFiguresBlendableProperty(new PropertyChange<EWBlendMode>("Set Blend Mode", (Blendable aBlendable) => aBlendable.BlendMode , (Blendable aBlendable, EWBlendMode aBlendMode) => aBlendable.SetBlendMode(aBlendMode)));
		}
	}
}
