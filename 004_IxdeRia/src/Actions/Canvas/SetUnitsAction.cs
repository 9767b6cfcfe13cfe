/*
 * Sets the unit of measure on the view of the context, which must be a DrawingWindow or the cast
 * throws; the final flag is not read.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Canvas
{
	public class SetUnitsAction : ValueAction<UnitOfMeasure>, ContextSensitive
	{
		public Type ValueType => typeof(UnitOfMeasure);

		public SetUnitsAction()
		{
		}

		public void SetValue(object aContext, UnitOfMeasure aValue, bool aFinal)
		{
			((DrawingWindow)aContext).GetView().Units = aValue;
		}
	}
}
