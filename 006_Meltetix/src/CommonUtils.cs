namespace Meltetix {
	/// <summary>
	/// Small helpers for the app's texts.
	/// </summary>
	public static class CommonUtils {
		/// <summary>
		/// Fills the format's placeholders with the arguments; without arguments the text is taken
		/// as it is, braces and all.
		/// </summary>
		public static string Format(string aFormat, params object[] aArguments) {
			return aArguments.Length == 0 ? aFormat : string.Format(aFormat, aArguments);
		}
	}
}
