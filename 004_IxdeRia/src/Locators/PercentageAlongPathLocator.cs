using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Locators
{
	public class PercentageAlongPathLocator : Locator
	{
		/// <summary>
		/// Shared locator built with percent .5.
		/// </summary>
		public static readonly PercentageAlongPathLocator MIDPOINT_INSTANCE = new PercentageAlongPathLocator(.5f);

		/// <summary>
		/// Readonly, so each other percentage needs its own instance.
		/// </summary>
		private readonly float percent;

		public PercentageAlongPathLocator(float aPercent)
		{
			percent = aPercent;
		}

		/// <summary>
		/// The point that far from the start of a line towards its end; for other figures, that
		/// far across the bounds from the top-left to the bottom-right corner.
		/// </summary>
		public EWImmutablePoint Locate(Figure aOwner)
		{
			AbstractLineFigure vLine = aOwner as AbstractLineFigure;
			EWImmutablePoint vStart, vEnd;
			if (vLine != null)
			{
				vStart = vLine.GetPointFromNumber(1);
				vEnd = vLine.GetPointFromNumber(2);
			}
			else
			{
				EWRectangle vBounds = aOwner.Bounds;
				vStart = vBounds.TopLeft;
				vEnd = vBounds.BottomRight;
			}
			return new EWImmutablePoint(vStart.x + (vEnd.x - vStart.x) * percent, vStart.y + (vEnd.y - vStart.y) * percent);
		}
	}
}
