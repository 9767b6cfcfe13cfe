namespace Meltetix {
	/// <summary>
	/// Debug output and checks; they go to System.Diagnostics.Debug, so they act in debug builds
	/// only.
	/// </summary>
	public static class Debug {
		public static void WriteLine(string aMessage) {
			System.Diagnostics.Debug.WriteLine(aMessage);
		}

		public static void Assert(bool aCondition) {
			System.Diagnostics.Debug.Assert(aCondition);
		}

		public static void Assert(bool aCondition, string aMessage) {
			System.Diagnostics.Debug.Assert(aCondition, aMessage);
		}
	}
}
