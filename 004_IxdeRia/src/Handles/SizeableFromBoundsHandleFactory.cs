using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Builds the resize handles for a SizeableFromBounds figure.
	/// </summary>
	public class SizeableFromBoundsHandleFactory
	{
		/// <summary>
		/// Each nested class moves just one side of the bounds.
		/// </summary>
		private class EastHandle : BoundsSideHandle
		{

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
			}
		}

		private class NorthHandle : BoundsSideHandle
		{

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
			}
		}

		private class SouthHandle : BoundsSideHandle
		{

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
			}
		}

		private class WestHandle : BoundsSideHandle
		{

			protected override void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds)
			{
			}
		}

		public SizeableFromBoundsHandleFactory()
		{
		}

		public static void CreateHandles(SizeableFromBounds aFigure, Handle[] aHandles)
		{
		}

		/// <summary>
		/// Fills aHandles from aStartIndex on; the array must be big enough for every handle
		/// written.
		/// </summary>
		public static void CreateHandles(SizeableFromBounds aFigure, Handle[] aHandles, int aStartIndex)
		{
		}

		/// <summary>
		/// Writes only the corner handles, leaving out the side handles.
		/// </summary>
		public static void CreateCornerHandlesOnly(SizeableFromBounds aFigure, Handle[] aHandles, int aStartIndex)
		{
		}
	}
}
