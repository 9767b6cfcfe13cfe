using System;
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Adjustment
{
	/// <summary>
	/// Sets a single boolean adjustment option, chosen by type, on the context.
	/// </summary>
	public class SetAdjustmentContextOptionAction : ValueAction<bool>, ContextSensitive
	{
		private readonly AdjustmentContextOptionType type;

		public SetAdjustmentContextOptionAction(AdjustmentContextOptionType aType)
		{
		}

		public Type ValueType { get; }

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
		}
	}
}
