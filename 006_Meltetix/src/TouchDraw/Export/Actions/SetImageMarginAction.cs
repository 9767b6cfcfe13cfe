/*
 * Writes each edited margin, final or not, into ExportContext.Margin, which the PNG, JPEG and
 * photo exports pass when rendering.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Browser.Popovers;

namespace Meltetix.TouchDraw.Export.Actions
{
    public class SetImageMarginAction : ValueAction<float>
    {
        public SetImageMarginAction()
        {
        }

        public Type ValueType {get;}

        public void SetValue(object aContext, float aValue, bool aFinal)
        {
            ExportContext.Margin = aValue;
        }
    }
}
