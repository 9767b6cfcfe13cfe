/*
 * Sets whether the drawing view delegate shows its rotation handle; marks it modified only on the
 * final value; ignores contexts of other types.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public class ShowRotationHandlesAction : ValueAction<bool>, ContextSensitive
	{
		public Type ValueType => typeof(bool);

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			if (!(aContext is TDDrawingViewDelegate context)) return;

			context.ShowRotationHandle = aValue;

			if (aFinal) context.Modified = true;
		}
	}
}
