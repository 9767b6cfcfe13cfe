using System;

namespace Meltetix.Extensions.Linq {
	public static class LinqMixin {
		/// <summary>
		/// Whether the value equals one of the given values.
		/// </summary>
		public static bool Is<T>(this T aValue, params T[] aValues) {
			return Array.IndexOf(aValues, aValue) >= 0;
		}
	}
}
