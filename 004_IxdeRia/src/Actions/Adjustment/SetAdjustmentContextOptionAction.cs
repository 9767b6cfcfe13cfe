/*
 * Sets one of three switches on the static AdjustmentContext from a boolean, the switch being
 * chosen at construction. The context and the final flag are not read, so each call writes the
 * shared setting at once.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Adjustment
{
	public class SetAdjustmentContextOptionAction : ValueAction<bool>, ContextSensitive
	{
		private readonly AdjustmentContextOptionType type;

		public SetAdjustmentContextOptionAction(AdjustmentContextOptionType aType)
		{
			type = aType;
		}

		public Type ValueType
		{
			get { return typeof(bool); }
		}

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			// A type outside the three cases changes nothing.
			switch (type)
			{
				case AdjustmentContextOptionType.ScaleSize:
					AdjustmentContext.ScaleSize = aValue;
					break;
				case AdjustmentContextOptionType.ScaleAttributes:
					AdjustmentContext.ScaleAttributes = aValue;
					break;
				case AdjustmentContextOptionType.ConstrainProportions:
					AdjustmentContext.ConstrainProportions = aValue;
					break;
			}
		}
	}
}
