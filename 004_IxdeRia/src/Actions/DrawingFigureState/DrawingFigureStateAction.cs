using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.DrawingFigureState
{
    /// <summary>
    /// Sets which layers of a drawing are shown, and registers the undo on the view.
    /// </summary>
    public class DrawingFigureStateAction
    {
        public const int ALL_LAYERS_HIDDEN = 0;
        public const int NON_BACKGROUND_LAYERS_HIDDEN = 1;
        public const int ALL_LAYERS_SHOWN = 2;

        public static readonly DrawingFigureStateAction INSTANCE = new DrawingFigureStateAction();

        /// <summary>
        /// aState is one of the constants or the List of the indexes of the layers to show. The
        /// undo shows the layers shown before, and registers the redo the same way.
        /// </summary>
        public void Do(LayeredDrawingFigure aDrawing, DrawingView aView, object aState)
        {
            IList<Layer> vLayers = aDrawing.Layers;
            List<int> vShown = aState as List<int>;
            List<int> vShownBefore = new List<int>();
            for (int i = 0; i < vLayers.Count; i++)
            {
                if (vLayers[i].Visible)
                {
                    vShownBefore.Add(i);
                }
                vLayers[i].Visible = vShown != null ? vShown.Contains(i) : (int)aState == ALL_LAYERS_SHOWN || ((int)aState == NON_BACKGROUND_LAYERS_HIDDEN && vLayers[i].Background);
            }
            if (aView != null)
            {
                aView.registerUndo(aDrawing, _ => Do(_, aView, vShownBefore));
            }
        }
    }
}
