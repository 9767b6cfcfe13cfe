/*
 * Turns an svg element into the drawing, or into a group when it is nested. It sets the page size
 * that percentages refer to and maps the viewBox onto that size with one transform, which lasts
 * while the children are handled.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    public class SvgHandler<T> : AbstractParentElementHandler where T : IxdeRia.Core.DrawingFigure, new()
    {
        /// <summary>
        /// The root element becomes the drawing; an svg nested in it becomes a group.
        /// </summary>
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            return aContext.Drawing == null ? (Core.Figure)(object)new T() : new GroupFigure();
        }

        /// <summary>
        /// width and height give the page (the viewBox's size where they are missing or
        /// percentages); the viewBox is scaled onto them, keeping its aspect and centred.
        /// </summary>
        public override void HandleElement(XmlElement aElement, DocumentContext aContext, Core.Figure aFigure)
        {
            List<float> vViewBox = ParseNumbers(aElement.GetAttribute("viewBox"));
            // A viewBox counts only with four numbers and a positive width and height; otherwise
            // no transform is added.
            bool vHasViewBox = vViewBox.Count == 4 && vViewBox[2] > 0 && vViewBox[3] > 0;
            float vBoxWidth = vHasViewBox ? vViewBox[2] : 0;
            float vBoxHeight = vHasViewBox ? vViewBox[3] : 0;
            // A percentage width is taken of the viewBox width, so 50% of a 400-wide box gives
            // 200.
            float vWidth = aElement.HasAttribute("width") ? ParseLength(aElement.GetAttribute("width"), vBoxWidth) : vBoxWidth;
            float vHeight = aElement.HasAttribute("height") ? ParseLength(aElement.GetAttribute("height"), vBoxHeight) : vBoxHeight;
            aContext.Width = vWidth;
            aContext.Height = vHeight;
            DrawingFigure vDrawing = aFigure as DrawingFigure;
            if (vDrawing != null && vWidth > 0 && vHeight > 0)
            {
                vDrawing.PageSize = new EWSize(vWidth, vHeight);
            }
            int vCount = 0;
            if (vHasViewBox && vWidth > 0 && vHeight > 0)
            {
                // Example: width 200, height 100 and viewBox 0 0 50 50 give scale min(4, 2) = 2
                // and an x offset of (200 − 100) / 2 = 50, which centres the 100-wide box.
                float vScale = Math.Min(vWidth / vBoxWidth, vHeight / vBoxHeight);
                aContext.PushTransform(new EWAffineTransform(vScale, 0, 0, vScale, (vWidth - vBoxWidth * vScale) / 2 - vViewBox[0] * vScale,
                                                             (vHeight - vBoxHeight * vScale) / 2 - vViewBox[1] * vScale));
                vCount = 1;
            }
            base.HandleElement(aElement, aContext, aFigure);
            // Pops only what was pushed: 1 with a viewBox, otherwise 0.
            aContext.PopTransform(vCount);
        }
    }
}
