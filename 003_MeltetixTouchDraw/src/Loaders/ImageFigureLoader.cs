using IxdeRia.Core.Decoration;
using IxdeRia.Svg.Decoration;
using IxdeRia.Svg.Decoration.Url;
using GalviZo;
using Meltetix.Formats;
using IxdeRia.Core;
using MonoTouch.UIKit;
using MonoTouch.Foundation;
using Meltetix.Reflection;

namespace Meltetix.TouchDraw.Loaders {
	/// <summary>
	/// Figure loader for image elements; the type argument is the figure it creates.
	/// </summary>
	public class ImageFigureLoader<T> : FigureLoader where T : Figure, DrawingFigure, new() {

	}
}
