using System;
using Meltetix.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Boolean value action for snapping to points: the drawing view's line point constrainer.
	/// </summary>
	public class SnapToPointsAction : ValueAction<bool>, ContextSensitive
	{
		public Type ValueType => typeof(bool);

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			((Constrainable) aContext).LineConstrainer.Enabled = aValue;
		}
	}

	/// <summary>
	/// Boolean value action for snapping to pixels or points: the drawing view's pixel constrainer.
	/// </summary>
	public class SnapToPixelsOrPointsAction : ValueAction<bool>, ContextSensitive
	{
		public Type ValueType => typeof(bool);

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			((Constrainable) aContext).PixelConstrainer.Enabled = aValue;
		}
	}
}
