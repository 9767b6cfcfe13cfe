using System;

namespace Meltetix.CoreExtensions {
	/// <summary>
	/// Checks that stay in force in every build.
	/// </summary>
	public static class Guard {
		/// <summary>
		/// Throws an InvalidOperationException when the condition is false.
		/// </summary>
		public static void AssertThat(bool aCondition) {
			if (!aCondition) {
				throw new InvalidOperationException("Assertion failed");
			}
		}

		/// <summary>
		/// Whether the type is a class that can be instantiated (not abstract).
		/// </summary>
		public static bool IsConcreteClass(Type aType) {
			return aType.IsClass && !aType.IsAbstract;
		}
	}
}
