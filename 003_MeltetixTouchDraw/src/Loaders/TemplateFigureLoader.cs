using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Loaders {
	/// <summary>
	/// Figure loader for template data (JSON), as the documents shipped with the program are kept.
	/// </summary>
	public class TemplateFigureLoader : FigureLoader {

		/// <summary>
		/// Reads the drawing the template data describes, under the page title it gives.
		/// </summary>
		public override async Task<Figure> LoadFromStreamAsync(Stream aStream) {
			return await DrawingReader.GetDrawingAsync(await new StreamReader(aStream).ReadToEndAsync(), null, false, TDApp.DEFAULT_UNITSYSTEM);
		}
	}
}
