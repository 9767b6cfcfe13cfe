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

		static UnitUtils()
		{
		}
	}
}
