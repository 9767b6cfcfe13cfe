/*
 * An action that sets the units of measure on the view of the DrawingWindow passed as context,
 * assigning only when the new value differs from the current one.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Canvas
{
    public class SetUnitsOnlyIfDifferentAction : ValueAction<UnitOfMeasure>, ContextSensitive
    {
        public Type ValueType => typeof(UnitOfMeasure);

        public SetUnitsOnlyIfDifferentAction()
        {
        }

        public void SetValue(object aContext, UnitOfMeasure aValue, bool aFinal)
        {
            var vWin = (DrawingWindow)aContext;

            if (vWin.GetView().Units != aValue)
            {
                vWin.GetView().Units = aValue;
            }
        }
    }
}
