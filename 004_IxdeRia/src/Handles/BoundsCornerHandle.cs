using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
    public class BoundsCornerHandle : SizeableFromBoundsHandle
    {
        protected override void DragInteractionImpl(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint,
                                                    DrawingView aDrawingView, EWRectangle aBounds)
        {
        }
    }
}
