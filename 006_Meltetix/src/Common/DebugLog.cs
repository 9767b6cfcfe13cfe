namespace Meltetix.Common
{
	/// <summary>
	/// Writes the app's debug trace.
	/// </summary>
	public static class DebugLog
	{
		public static void DebugWriteLine(string aMessage)
		{
			System.Diagnostics.Debug.WriteLine(aMessage);
		}
	}
}
