using System;
using System.Collections.Generic;
using System.Globalization;

namespace Meltetix.CoreExtensions {
	public static class CoreMixin {
		/// <summary>
		/// Runs the action on each item in turn.
		/// </summary>
		public static void WithEach<T>(this IEnumerable<T> aSource, Action<T> aAction) {
			foreach (T vItem in aSource) {
				aAction(vItem);
			}
		}

		/// <summary>
		/// The value rounded to three decimals, in the invariant culture (for example "12.346").
		/// </summary>
		public static string RoundedFloatToString(this float aValue) {
			return Math.Round(aValue, 3).ToString(CultureInfo.InvariantCulture);
		}
	}
}
