using System;

namespace Meltetix.Actions {
	/// <summary>
	/// Helpers for value actions and the menu entries that edit them.
	/// </summary>
	public static class ValueActions {
		/// <summary>
		/// Reads a T from an entry's enum type: the first member of that enum that is also named in
		/// T, for example a keyboard or an autocorrection type. Without one, T's default.
		/// </summary>
		public static T GetEnum<T>(Type aEnumType) where T : struct {
			if (aEnumType != null && aEnumType.IsEnum) {
				foreach (string vName in Enum.GetNames(aEnumType)) {
					if (Enum.IsDefined(typeof(T), vName)) {
						return (T) Enum.Parse(typeof(T), vName);
					}
				}
			}
			return default(T);
		}
	}
}
