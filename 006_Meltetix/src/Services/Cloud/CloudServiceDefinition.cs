namespace Meltetix.Services.Cloud
{
	/// <summary>
	/// One entry of the cloud service definitions file: the service's protocol, its name and where
	/// on it the cloud clipboard is kept.
	/// </summary>
	public class CloudServiceDefinition
	{
		public CloudProtocol Protocol { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// The clipboard's path, relative to the service's address.
		/// </summary>
		public string Clipboard { get; set; }
	}
}
