using System;

namespace Meltetix.LogManager {
	/// <summary>
	/// The application's log: warnings go to the error output, debug messages to the debug
	/// output.
	/// </summary>
	public static class EWLogging {
		public static void warning(string aMessage) {
			Console.Error.WriteLine("WARNING: " + aMessage);
		}

		public static void debug(string aMessage) {
			System.Diagnostics.Debug.WriteLine(aMessage);
		}
	}
}
