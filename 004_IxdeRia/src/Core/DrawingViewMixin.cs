/*
 * AddSelections hands the figures to a new AddToSelectionAction, run through the view's Do with
 * the view as context.
 */
using System.Collections.Generic;
using IxdeRia.Actions.Selection;
using IxdeRia.Decorations;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Tools;

namespace IxdeRia.Core
{
    public static class DrawingViewMixin
    {
        public static void AddSelections(this DrawingView aContext, IEnumerable<Figure> selection)
        {
            aContext.Do(new AddToSelectionAction(), aContext, selection);
        }
    }
}
