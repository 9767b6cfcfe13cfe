using System;
using System.Collections.Generic;
using System.Xml;
using IxdeRia.Graphics;
using TelraVo.ModelCssInterfaces.Data;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Registers a linear gradient as a paint under its id.
    /// </summary>
    public class LinearGradientHandler : ElementHandler
    {
        /// <summary>
        /// The gradient runs at the angle of its vector (x1, y1) to (x2, y2), taken after its
        /// gradientTransform; a gradient without stops paints nothing and is not registered.
        /// </summary>
        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
            List<EWPaintStop> vStops = new List<EWPaintStop>();
            LoadStops(aElement, vStops, aContext);
            if (vStops.Count == 0)
            {
                return;
            }
            bool vUserSpace = aElement.GetAttribute("gradientUnits") == "userSpaceOnUse";
            float vWidth = vUserSpace ? aContext.Width : 1;
            float vHeight = vUserSpace ? aContext.Height : 1;
            EWPoint vStart = new EWPoint(Coordinate(aElement, "x1", "0", vWidth), Coordinate(aElement, "y1", "0", vHeight));
            EWPoint vEnd = new EWPoint(Coordinate(aElement, "x2", "100%", vWidth), Coordinate(aElement, "y2", "0", vHeight));
            List<EWAffineTransform> vTransforms = new List<EWAffineTransform>();
            TransformBuilder.CreateTransforms(aElement.GetAttribute("gradientTransform"), vTransforms);
            EWAffineTransform vMatrix = TransformBuilder.Combine(vTransforms);
            vMatrix.Transform(vStart);
            vMatrix.Transform(vEnd);
            float vAngle = (float)(Math.Atan2(vEnd.y - vStart.y, vEnd.x - vStart.x) * 180 / Math.PI);
            aContext.RegisterPaint(aElement.GetAttribute("id"), new EWGradientPaint(vAngle, vStops[0].Color, GradientPaintStopType.EXTEND, 0, new EWPoint(),
                                   vStops[vStops.Count - 1].Color, GradientPaintStopType.EXTEND, 0, vStops.ConvertAll(_ => _.Offset).ToArray(),
                                   vStops.ConvertAll(_ => _.Color).ToArray()), vUserSpace);
        }

        /// <summary>
        /// Static so that the radial gradient handler can share the same stop parsing.
        /// Adds the stops of aElement to aStops, offsets in order from 0 to 1, their colour and
        /// opacity from attributes or style; a gradient without stops takes those of the gradient
        /// its href names.
        /// </summary>
        public static void LoadStops(XmlElement aElement, List<EWPaintStop> aStops, DocumentContext aContext)
        {
            foreach (XmlNode vNode in aElement.ChildNodes)
            {
                XmlElement vStop = vNode as XmlElement;
                if (vStop == null || vStop.LocalName != "stop")
                {
                    continue;
                }
                float vOffset = Math.Min(1, Math.Max(aStops.Count == 0 ? 0 : aStops[aStops.Count - 1].Offset, AbstractElementHandler.ParseLength(vStop.GetAttribute("offset"), 1)));
                EWColor vColor = new EWColor();
                float vOpacity = 1;
                String vStyle = AbstractShapeElementHandler.PresentationStyle(vStop) + ";" + vStop.GetAttribute("style");
                foreach (ICssDeclarationData vDeclaration in new DeclarationSequence(new CssLoader().loadDeclarations(vStyle).declarations).enumerated)
                {
                    var vValues = AbstractStyleHandler.Values(vDeclaration);
                    if (vValues != null && vDeclaration.property == "stop-color")
                    {
                        vColor = AbstractStyleHandler.Color(vValues[0]) ?? vColor;
                    }
                    else if (vValues != null && vDeclaration.property == "stop-opacity")
                    {
                        vOpacity = AbstractStyleHandler.Number(vValues[0]);
                    }
                }
                aStops.Add(new EWPaintStop(vOffset, AbstractStyleHandler.WithAlpha(vColor, vOpacity)));
            }
            String vHref = AbstractElementHandler.Href(aElement);
            XmlElement vReferenced = aStops.Count == 0 && vHref.StartsWith("#") ? aContext.GetElementById(vHref.Substring(1)) : null;
            if (vReferenced != null && vReferenced != aElement)
            {
                LoadStops(vReferenced, aStops, aContext);
            }
        }

        /// <summary>
        /// The attribute as a length, aDefault when it is missing; percentages are of aReference.
        /// </summary>
        internal static float Coordinate(XmlElement aElement, String aName, String aDefault, float aReference)
        {
            return AbstractElementHandler.ParseLength(aElement.HasAttribute(aName) ? aElement.GetAttribute(aName) : aDefault, aReference);
        }
    }
}
