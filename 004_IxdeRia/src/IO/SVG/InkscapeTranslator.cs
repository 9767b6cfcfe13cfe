using System.Collections.Generic;

using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.IO.SVG
{
    /// <summary>
    /// Sets up the Inkscape data of a drawing before it is written: Inkscape lists layers by their
    /// label, so each layer without a name is named "Layer" and its number, from the bottom.
    /// </summary>
    public class InkscapeTranslator
    {
        public void Initialize(Figure aDrawing)
        {
            StandardDrawing vDrawing = aDrawing as StandardDrawing;
            if (vDrawing == null)
            {
                return;
            }
            IList<Layer> vLayers = vDrawing.Layers;
            for (int i = 0; i < vLayers.Count; i++)
            {
                if (string.IsNullOrEmpty(vLayers[i].Name))
                {
                    vLayers[i].Name = "Layer " + (i + 1);
                }
            }
        }
    }
}
