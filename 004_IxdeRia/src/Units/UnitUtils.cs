using IxdeRia.Core;

namespace IxdeRia.Units
{
	/// <summary>
	/// Spacing limits for ruler ticks, set once when the type is first used.
	/// </summary>
	public static class UnitUtils
	{
		public static readonly float MIN_TICK_SPACING;
		public static readonly int MIN_DISTANCE_BETWEEN_MAJOR_TICK_LABELS;

		/// <summary>
		/// Rulers tick every 10 units and label every 100, so ticks come no closer than 10 and
		/// labels no closer than 100.
		/// </summary>
		static UnitUtils()
		{
			MIN_TICK_SPACING = StandardUnit.MIN_TICK_SPACING;
			MIN_DISTANCE_BETWEEN_MAJOR_TICK_LABELS = 100;
		}
	}
}
