using System;
using System.Collections.Generic;

namespace Meltetix.Collections {
	/// <summary>
	/// Pairs keys and values one to one, so each side can be looked up from the other: no key and
	/// no value stands in two pairs.
	/// </summary>
	public class BiDirectionalOneToOneDictionary<TKey, TValue> {
		private readonly Dictionary<TKey, TValue> forward = new Dictionary<TKey, TValue>();
		private readonly Dictionary<TValue, TKey> reverse = new Dictionary<TValue, TKey>();

		/// <summary>
		/// Throws an ArgumentException when the key or the value is already paired.
		/// </summary>
		public void Add(TKey aKey, TValue aValue) {
			if (forward.ContainsKey(aKey) || reverse.ContainsKey(aValue)) {
				throw new ArgumentException("Already paired: " + aKey + " / " + aValue);
			}
			forward.Add(aKey, aValue);
			reverse.Add(aValue, aKey);
		}

		/// <summary>
		/// The pairs from key to value.
		/// </summary>
		public Dictionary<TKey, TValue> GetForward() {
			return forward;
		}
	}
}
