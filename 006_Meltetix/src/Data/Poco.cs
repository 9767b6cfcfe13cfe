namespace Meltetix.Data
{
	/// <summary>
	/// State the app's screens share.
	/// </summary>
	public class Poco
	{
		public static Poco Instance { get; } = new Poco();

		/// <summary>
		/// Set while a screen edits in place, such as a library name being typed.
		/// </summary>
		public bool Animating { get; set; }
	}
}
