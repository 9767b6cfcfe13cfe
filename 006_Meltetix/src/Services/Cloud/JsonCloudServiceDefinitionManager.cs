using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Meltetix.Services.Cloud
{
	/// <summary>
	/// The cloud service definitions, read from the JSON file shipped with the program.
	/// </summary>
	public class JsonCloudServiceDefinitionManager
	{
		/// <summary>
		/// The definitions file; CloudServices.json beside the program unless set otherwise.
		/// </summary>
		public static string DefinitionsPath = Path.Combine(AppContext.BaseDirectory, "CloudServices.json");

		private List<CloudServiceDefinition> definitions = new List<CloudServiceDefinition>();

		/// <summary>
		/// Reads the definitions; until then the manager knows no service.
		/// </summary>
		public async Task Initialize()
		{
			string vText = await File.ReadAllTextAsync(DefinitionsPath);
			definitions = JsonConvert.DeserializeObject<List<CloudServiceDefinition>>(vText);
		}

		/// <summary>
		/// The definition of the service with the protocol, or null when none is defined.
		/// </summary>
		public CloudServiceDefinition GetDefinition(CloudProtocol aProtocol)
		{
			return definitions.FirstOrDefault(vDefinition => vDefinition.Protocol == aProtocol);
		}
	}
}
