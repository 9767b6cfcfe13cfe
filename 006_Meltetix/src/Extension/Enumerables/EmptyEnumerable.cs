using System.Collections.Generic;

namespace Meltetix.Extension.Enumerables {
	/// <summary>
	/// One shared empty sequence per item type.
	/// </summary>
	public static class EmptyEnumerable<T> {
		public static readonly IEnumerable<T> INSTANCE = new T[0];
	}
}
