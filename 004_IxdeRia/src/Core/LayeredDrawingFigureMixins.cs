/*
 * Layer visibility helpers for a layered drawing figure. Every one ends in
 * DrawingFigureStateAction.INSTANCE.Do with the figure and its view, passing either a named state
 * constant or a list of layer indexes. The single-layer forms build that list and go through
 * ShowLayers.
 */
using System.Collections.Generic;
using IxdeRia.Actions.DrawingFigureState;
using IxdeRia.Figures;

namespace IxdeRia.Core
{
    public static class LayeredDrawingFigureMixins
    {
        public static void HideAllLayers(this LayeredDrawingFigure aTarget)
        {
            DrawingFigureStateAction.INSTANCE.Do(aTarget, aTarget.DrawingView, DrawingFigureStateAction.ALL_LAYERS_HIDDEN);
        }

        public static void HideAllNonBackgroundLayers(this LayeredDrawingFigure aTarget)
        {
            DrawingFigureStateAction.INSTANCE.Do(aTarget, aTarget.DrawingView, DrawingFigureStateAction.NON_BACKGROUND_LAYERS_HIDDEN);
        }

        public static void ShowAllLayers(this LayeredDrawingFigure aTarget)
        {
            DrawingFigureStateAction.INSTANCE.Do(aTarget, aTarget.DrawingView, DrawingFigureStateAction.ALL_LAYERS_SHOWN);
        }

        public static void ShowLayers(this LayeredDrawingFigure aTarget, List<int> aLayerIndexes)
        {
            DrawingFigureStateAction.INSTANCE.Do(aTarget, aTarget.DrawingView, aLayerIndexes);
        }

        public static void ShowOnlyLayer(this LayeredDrawingFigure aTarget, int aIndex)
        {
            // A one-item list, so only aIndex is passed: index 2 gives [2].
            List<int> list = new List<int>();
            list.Add(aIndex);
            aTarget.ShowLayers(list);
        }

        public static void ShowOnlyLayerAndBackgroundLayers(this LayeredDrawingFigure aTarget, int aIndex)
        {
            List<int> list = new List<int>();
            // The list holds whatever AddBackgroundLayersTo adds, then aIndex, so an index already
            // added appears twice.
            aTarget.AddBackgroundLayersTo(list);
            list.Add(aIndex);
            aTarget.ShowLayers(list);
        }

        public static void ShowOnlyActiveLayer(this LayeredDrawingFigure aTarget)
        {
            // The active layer is read once, when the call is made.
            aTarget.ShowOnlyLayer(aTarget.ActiveLayer);
        }

        public static void ShowOnlyActiveLayerAndBackgroundLayers(this LayeredDrawingFigure aTarget)
        {
            aTarget.ShowOnlyLayerAndBackgroundLayers(aTarget.ActiveLayer);
        }
    }
}
