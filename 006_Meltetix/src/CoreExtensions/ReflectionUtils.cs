using System;

namespace Meltetix.CoreExtensions {
	public static class ReflectionUtils {
		/// <summary>
		/// A new instance made with the type's parameterless constructor, public or not.
		/// </summary>
		public static object CreateInstance(Type aType) {
			return Activator.CreateInstance(aType, true);
		}
	}
}
