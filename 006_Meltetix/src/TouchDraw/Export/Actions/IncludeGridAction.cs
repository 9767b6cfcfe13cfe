/*
 * One toggle sets both IncludeGrid and IncludeInkscapeAttributes. The SVG export reads them as a
 * pair: one for annotations, one to run the Inkscape translator.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Editor.Views;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Export.Actions
{
    public class IncludeGridAction : ValueAction<bool>
    {
        public Type ValueType {get;}

        public IncludeGridAction()
        {
        }

        public void SetValue(object aContext, bool aValue, bool aFinal)
        {
            ExportContext.IncludeGrid = aValue;
            ExportContext.IncludeInkscapeAttributes = aValue;
        }
    }
}
