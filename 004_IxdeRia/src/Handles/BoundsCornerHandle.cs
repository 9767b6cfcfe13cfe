/*
 * Resizes bounds from a corner handle. On each drag, the rectangle is rebuilt from the fixed
 * opposite corner and the pointer. Min and Abs let the drag cross the opposite corner without
 * giving a negative size.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
    public class BoundsCornerHandle : SizeableFromBoundsHandle
    {
        public BoundsCornerHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
        {
        }

        /// <summary>
        /// The bounds span from the opposite corner to the dragged point.
        /// </summary>
        protected override void DragInteractionImpl(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint,
                                                    DrawingView aDrawingView, EWRectangle aBounds)
        {
            EWPoint vOpposite = OppositePoint;
            aBounds.x = System.Math.Min(vOpposite.x, aPoint.x);
            aBounds.y = System.Math.Min(vOpposite.y, aPoint.y);
            // For example, with the opposite corner at (10, 10) and the pointer at (4, 20), x
            // becomes 4, y 10, width 6 and height 10.
            aBounds.width = System.Math.Abs(aPoint.x - vOpposite.x);
            aBounds.height = System.Math.Abs(aPoint.y - vOpposite.y);
        }
    }
}
