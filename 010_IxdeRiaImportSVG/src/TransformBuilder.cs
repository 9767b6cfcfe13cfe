using System;
using System.Collections.Generic;
using IxdeRia.Geometry;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG
{
    public static class TransformBuilder
    {
        /// <summary>
        /// Parses an SVG transform attribute and adds one matrix per listed function to aMatrices.
        /// </summary>
        private static void CreateTransforms(String aTransformString, List<EWAffineTransform> aMatrices)
        {
        }
    }
}
