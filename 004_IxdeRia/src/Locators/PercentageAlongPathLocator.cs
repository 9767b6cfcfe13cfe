using IxdeRia.Core;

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
		}
	}
}
