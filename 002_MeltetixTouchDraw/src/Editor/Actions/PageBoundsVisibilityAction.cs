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

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
		}
	}
}
