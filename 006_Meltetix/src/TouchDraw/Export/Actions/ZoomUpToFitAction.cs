/*
 * Copies the toggle into ExportContext.ZoomUpToFit on every change, intermediate or final.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Editor.Views;

namespace Meltetix.TouchDraw.Export.Actions
{
    public class ZoomUpToFitAction : ValueAction<bool>
    {
        public Type ValueType {get;}

        public ZoomUpToFitAction()
        {
        }

        public void SetValue(object aContext, bool aValue, bool aFinal)
        {
            ExportContext.ZoomUpToFit = aValue;
        }
    }
}
