using System;
using Meltetix.Actions;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Boolean value action for snapping to points.
	/// </summary>
	public class SnapToPointsAction : ValueAction<bool>, ContextSensitive
	{
		public Type ValueType => typeof(bool);

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
		}
	}

	/// <summary>
	/// Boolean value action for snapping to pixels or points.
	/// </summary>
	public class SnapToPixelsOrPointsAction : ValueAction<bool>, ContextSensitive
	{
		public Type ValueType => typeof(bool);

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
		}
	}
}
