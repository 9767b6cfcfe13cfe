using System;
using System.Collections.Generic;
using IxdeRia.Core;
using Meltetix.Actions;

namespace IxdeRia.Actions.Selection
{
    /// <summary>
    /// Adds figures to the selection of the drawing view it is run on.
    /// </summary>
    public class AddToSelectionAction : ValueAction<IEnumerable<Figure>>
    {
        public Type ValueType => typeof(IEnumerable<Figure>);

        public void SetValue(object aContext, IEnumerable<Figure> aValue, bool aFinal)
        {
            DrawingView vView = (DrawingView)aContext;
            foreach (Figure vFigure in aValue)
            {
                vView.AddSelection(vFigure);
            }
        }
    }
}
