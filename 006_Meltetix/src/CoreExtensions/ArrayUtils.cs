using System.Globalization;
using System.Linq;

namespace Meltetix.CoreExtensions {
	public static class ArrayUtils {
		/// <summary>
		/// The numbers separated by spaces, in the invariant culture; empty for a null array.
		/// </summary>
		public static string ToString(float[] aArray) {
			return aArray == null ? string.Empty : string.Join(" ", aArray.Select(vValue => vValue.ToString(CultureInfo.InvariantCulture)));
		}

		public static string ToString(double[] aArray) {
			return aArray == null ? string.Empty : string.Join(" ", aArray.Select(vValue => vValue.ToString(CultureInfo.InvariantCulture)));
		}
	}
}
