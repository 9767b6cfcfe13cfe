using System;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Boolean value action for page bounds visibility.
	/// </summary>
	public class PageBoundsVisibilityAction : ValueAction<bool>, ContextSensitive
	{
		public Type ValueType => typeof(bool);

		/// <summary>
		/// Shows or hides the page bounds of the drawing view.
		/// </summary>
		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			((TDDrawingViewDelegate) aContext).PageBoundsVisible = aValue;
		}
	}
}
