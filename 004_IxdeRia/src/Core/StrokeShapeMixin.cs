/*
 * Extension on StrokedShape that sets the stroke location and then invalidates the shape's
 * background.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
	public static class StrokeShapeMixin
    {
        public static void SetStrokeLocation(this StrokedShape aTarget, EWStrokeLocation aLocation)
        {
            aTarget.StrokeLocation = aLocation;
            aTarget.InvalidateBackground();
        }
    }
}
