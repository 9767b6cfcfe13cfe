using System.Collections.Generic;
using IxdeRia.Figures;

namespace IxdeRia.Core
{
    /// <summary>
    /// A drawing whose figures lie on layers. New figures go to the active layer; hidden layers are
    /// not drawn and figures on locked layers cannot be edited. LayeredDrawingFigureMixins holds
    /// the visibility helpers.
    /// </summary>
    public interface LayeredDrawingFigure : DrawingFigure
    {
        /// <summary>
        /// The layers, bottom first.
        /// </summary>
        IList<Layer> Layers { get; }

        /// <summary>
        /// The index of the layer new figures are added to.
        /// </summary>
        int ActiveLayer { get; set; }

        Layer AddLayer(string aName);

        void RemoveLayer(int aIndex);

        /// <summary>
        /// Moves the layer at aFrom to aTo.
        /// </summary>
        void MoveLayer(int aFrom, int aTo);

        /// <summary>
        /// Adds the indexes of the background layers to aIndexes.
        /// </summary>
        void AddBackgroundLayersTo(List<int> aIndexes);
    }
}
