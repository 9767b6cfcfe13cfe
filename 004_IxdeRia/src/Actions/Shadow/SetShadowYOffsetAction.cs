using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Shadow
{
	/// <summary>
	/// Undoable setter for the vertical shadow offset of each selected figure.
	/// </summary>
	public class SetShadowYOffsetAction : UndoAwareSelectionValueAction<float>
	{
		protected override float GetValue(Figure aFigure)
		{
			return ((Shadowed) aFigure).ShadowOffset.Height;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return aFigure is Shadowed;
		}

		/// <summary>
		/// Sets a new offset, so an offset shared with other figures is left as it is.
		/// </summary>
		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			Shadowed vShadowed = (Shadowed) aFigure;
			vShadowed.SetShadowOffset(new EWSize(vShadowed.ShadowOffset.Width, aValue));
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			float vOld = GetValue(aFigure);
			DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
		}
	}
}
