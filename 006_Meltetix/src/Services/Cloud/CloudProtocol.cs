namespace Meltetix.Services.Cloud
{
	/// <summary>
	/// The protocols the cloud service definitions name.
	/// </summary>
	public enum CloudProtocol
	{
		Dropbox
	}
}
