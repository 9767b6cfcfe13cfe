/*
 * Reads a radialGradient's stops, centre, focus and radius, and registers the result as a paint
 * under the gradient's id; a gradient without stops registers nothing.
 */
using System.Collections.Generic;
using System.Xml;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Registers a radial gradient as a paint under its id.
    /// The gradient grows from its focus (fx, fy), by default its centre, to the radius r.
    /// </summary>
    public class RadialGradientHandler : ElementHandler
    {
        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
            List<EWPaintStop> vStops = new List<EWPaintStop>();
            LinearGradientHandler.LoadStops(aElement, vStops, aContext);
            if (vStops.Count == 0)
            {
                return;
            }
            bool vUserSpace = aElement.GetAttribute("gradientUnits") == "userSpaceOnUse";
            // In object bounding box units, the default, percentages are fractions of 1, so 50%
            // gives 0.5; with userSpaceOnUse they are taken of the page width or height.
            float vWidth = vUserSpace ? aContext.Width : 1;
            float vHeight = vUserSpace ? aContext.Height : 1;
            float vCx = LinearGradientHandler.Coordinate(aElement, "cx", "50%", vWidth);
            float vCy = LinearGradientHandler.Coordinate(aElement, "cy", "50%", vHeight);
            // The empty default is never read, since Coordinate is called only when the attribute
            // exists.
            EWPoint vFocus = new EWPoint(aElement.HasAttribute("fx") ? LinearGradientHandler.Coordinate(aElement, "fx", "", vWidth) : vCx,
                                         aElement.HasAttribute("fy") ? LinearGradientHandler.Coordinate(aElement, "fy", "", vHeight) : vCy);
            // A percentage radius is taken of the width alone.
            float vRadius = LinearGradientHandler.Coordinate(aElement, "r", "50%", vWidth);
            // The angle is 0; the colours and offsets come from LoadStops in document order, and
            // the first and last colours double as the end colours.
            aContext.RegisterPaint(aElement.GetAttribute("id"), new EWGradientPaint(0, vStops[0].Color, GradientPaintStopType.EXTEND, 0, vFocus,
                                   vStops[vStops.Count - 1].Color, GradientPaintStopType.EXTEND, vRadius, vStops.ConvertAll(_ => _.Offset).ToArray(),
                                   vStops.ConvertAll(_ => _.Color).ToArray()), vUserSpace);
        }
    }
}
