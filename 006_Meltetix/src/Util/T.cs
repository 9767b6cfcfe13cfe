namespace Meltetix.Util
{
	/// <summary>
	/// The localiser: a text in the language the app shows. The app ships in one language, so a
	/// text is its own translation.
	/// </summary>
	public static class T
	{
		public static string _(string aText)
		{
			return aText;
		}
	}
}
