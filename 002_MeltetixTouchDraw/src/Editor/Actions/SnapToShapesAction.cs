using System;
using Meltetix.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Boolean value action for snapping to shapes: the drawing view's shape constrainer.
	/// </summary>
	public class SnapToShapesAction : ValueAction<bool>, ContextSensitive
	{
		public Type ValueType => typeof(bool);

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			((Constrainable) aContext).ShapeConstrainer.Enabled = aValue;
		}
	}
}
