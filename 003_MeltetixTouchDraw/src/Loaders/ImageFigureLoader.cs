using System.IO;
using System.Threading.Tasks;
using GalviZo;
using IxdeRia.Core;
using IxdeRia.Figures;
using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Loaders {
	/// <summary>
	/// Figure loader for image elements; the type argument is the drawing it makes.
	/// </summary>
	public class ImageFigureLoader<T> : FigureLoader where T : Figure, DrawingFigure, new() {

		/// <summary>
		/// Reads the image data into a new drawing holding one image figure.
		/// </summary>
		public override async Task<Figure> LoadFromStreamAsync(Stream aStream) {
			MemoryStream vData = new MemoryStream();
			await aStream.CopyToAsync(vData);
			T vDrawing = new T();
			vDrawing.AddFigure(new ImageFigure(vData.ToArray()));
			return vDrawing;
		}
	}
}
