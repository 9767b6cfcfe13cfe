namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// Which cloud view the browser's Cloud button opens: not decided yet, the user's Dropbox, or
	/// the cloud connections.
	/// </summary>
	public enum CloudStorageState
	{
		Unknown,
		Dropbox,
		CloudConnected
	}
}
