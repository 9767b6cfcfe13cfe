/*
 * Maps a figure to a point on or inside its bounds, fixed by two factors set once at construction.
 * The nine static instances are preset pairs drawn from 0, .5 and 1 on each axis. Locate reads the
 * owner's Bounds on every call, so the point follows the figure when it moves or resizes.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Locators
{
	public class BoundsLocator : Locator
	{
		public static readonly BoundsLocator NORTH = new BoundsLocator(.5f, 1);
		public static readonly BoundsLocator SOUTH = new BoundsLocator(.5f, 0);
		public static readonly BoundsLocator EAST = new BoundsLocator(0, .5f);
		public static readonly BoundsLocator WEST = new BoundsLocator(1, .5f);
		public static readonly BoundsLocator NORTH_EAST = new BoundsLocator(0, 1);
		public static readonly BoundsLocator NORTH_WEST = new BoundsLocator(1, 1);
		public static readonly BoundsLocator SOUTH_EAST = new BoundsLocator(0, 0);
		public static readonly BoundsLocator SOUTH_WEST = new BoundsLocator(1, 0);
		public static readonly BoundsLocator CENTER = new BoundsLocator(.5f, .5f);

		private readonly float factorX;
		private readonly float factorY;

		public BoundsLocator(float aFactorX, float aFactorY)
		{
			factorX = aFactorX;
			factorY = aFactorY;
		}

		/// <summary>
		/// The factors measure from the right and bottom edges: 0 is the right (or bottom) edge,
		/// 1 the left (or top) one.
		/// </summary>
		public EWImmutablePoint Locate(Figure aOwner)
		{
			EWRectangle vBounds = aOwner.Bounds;
			// Example: bounds x=10, y=20, width=100, height=50. EAST (0, .5) gives (10+100*1,
			// 20+50*.5) = (110, 45). NORTH_WEST (1, 1) gives (10, 20).
			return new EWImmutablePoint(vBounds.x + vBounds.width * (1 - factorX), vBounds.y + vBounds.height * (1 - factorY));
		}
	}
}
