/*
 * Builds the eight resize handles of a figure sized from its bounds. The four corners go at the
 * start index and the next three, followed by the north, east, south and west side handles. Each
 * side handle edits one edge of the starting bounds and keeps the opposite edge fixed.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Locators;

namespace IxdeRia.Handles
{
	public class SizeableFromBoundsHandleFactory
	{
		private class EastHandle : BoundsSideHandle
		{
			public EastHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
			{
			}

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
				// The left edge stays where it is; e.g. x 10 dragged to 50 gives width 40, and a
				// pointer left of x gives a negative width.
				aBounds.width = aPoint.x - aBounds.x;
			}
		}

		private class NorthHandle : BoundsSideHandle
		{
			public NorthHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
			{
			}

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
				// Height is worked out before y is overwritten, so the bottom edge (old y plus
				// height) stays put.
				aBounds.height = aBounds.y + aBounds.height - aPoint.y;
				aBounds.y = aPoint.y;
			}
		}

		private class SouthHandle : BoundsSideHandle
		{
			public SouthHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
			{
			}

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
				aBounds.height = aPoint.y - aBounds.y;
			}
		}

		private class WestHandle : BoundsSideHandle
		{
			public WestHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
			{
			}

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
				aBounds.width = aBounds.x + aBounds.width - aPoint.x;
				// E.g. x 10 and width 30, dragged to 15, gives width 25 at x 15, keeping the right
				// edge at 40.
				aBounds.x = aPoint.x;
			}
		}

		public SizeableFromBoundsHandleFactory()
		{
		}

		public static void CreateHandles(SizeableFromBounds aFigure, Handle[] aHandles)
		{
			CreateHandles(aFigure, aHandles, 0);
		}

		/// <summary>
		/// aHandles needs room from aStartIndex through aStartIndex + 7, or the writes throw
		/// IndexOutOfRangeException.
		/// </summary>
		public static void CreateHandles(SizeableFromBounds aFigure, Handle[] aHandles, int aStartIndex)
		{
			Figure vFigure = (Figure)aFigure;
			CreateCornerHandlesOnly(aFigure, aHandles, aStartIndex);
			aHandles[aStartIndex + 4] = new NorthHandle(vFigure, BoundsLocator.NORTH);
			aHandles[aStartIndex + 5] = new EastHandle(vFigure, BoundsLocator.EAST);
			aHandles[aStartIndex + 6] = new SouthHandle(vFigure, BoundsLocator.SOUTH);
			aHandles[aStartIndex + 7] = new WestHandle(vFigure, BoundsLocator.WEST);
		}

		public static void CreateCornerHandlesOnly(SizeableFromBounds aFigure, Handle[] aHandles, int aStartIndex)
		{
			Figure vFigure = (Figure)aFigure;
			aHandles[aStartIndex] = new BoundsCornerHandle(vFigure, BoundsLocator.NORTH_WEST);
			aHandles[aStartIndex + 1] = new BoundsCornerHandle(vFigure, BoundsLocator.NORTH_EAST);
			aHandles[aStartIndex + 2] = new BoundsCornerHandle(vFigure, BoundsLocator.SOUTH_EAST);
			aHandles[aStartIndex + 3] = new BoundsCornerHandle(vFigure, BoundsLocator.SOUTH_WEST);
		}
	}
}
