using System;
using System.Collections.Generic;
using System.Linq;

namespace Meltetix.Collections {
	public static class CollectionMixin {
		/// <summary>
		/// The first item that matches, or default when none does. The items are copied first, so
		/// the predicate may change the source.
		/// </summary>
		public static T First_CopyToArray<T>(this IEnumerable<T> aSource, Func<T, bool> aPredicate) {
			foreach (T vItem in aSource.ToArray()) {
				if (aPredicate(vItem)) {
					return vItem;
				}
			}
			return default(T);
		}

		/// <summary>
		/// The value for the key, or null when the key is absent.
		/// </summary>
		public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> aDictionary, TKey aKey) where TValue : class {
			TValue vValue;
			return aDictionary.TryGetValue(aKey, out vValue) ? vValue : null;
		}
	}
}
