using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Keeps points of connections on the figures they are attached to.
    /// </summary>
    public static class Location
    {
        /// <summary>
        /// aPoint moved onto aFigure's bounds: onto their outline when aOnOutline, else just
        /// inside them when aInside. A point with no figure is left as it is.
        /// </summary>
        public static EWImmutablePoint constrain(EWImmutablePoint aPoint, Figure aFigure, bool aOnOutline, bool aInside)
        {
            if (aFigure == null || (!aOnOutline && !aInside))
            {
                return aPoint;
            }
            EWRectangle vBounds = aFigure.Bounds;
            float vX = Math.Max(vBounds.x, Math.Min(aPoint.x, vBounds.x + vBounds.width));
            float vY = Math.Max(vBounds.y, Math.Min(aPoint.y, vBounds.y + vBounds.height));
            if (aOnOutline)
            {
                float vLeft = vX - vBounds.x, vRight = vBounds.x + vBounds.width - vX, vTop = vY - vBounds.y, vBottom = vBounds.y + vBounds.height - vY;
                float vNearest = Math.Min(Math.Min(vLeft, vRight), Math.Min(vTop, vBottom));
                if (vNearest == vLeft) vX = vBounds.x;
                else if (vNearest == vRight) vX = vBounds.x + vBounds.width;
                else if (vNearest == vTop) vY = vBounds.y;
                else vY = vBounds.y + vBounds.height;
            }
            return new EWImmutablePoint(vX, vY);
        }
    }
}
