using Meltetix.Actions;
using GalviZo;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;
using Meltetix.Exceptions;
using Meltetix.TouchDraw.Editor;
using IxdeRia.Core;
using Meltetix.TouchDraw.Loaders;
using Meltetix.TouchDraw.Figures;
using IxdeRia.Svg.Decoration;

namespace Meltetix.TouchDraw.Actions.Startup {
	/// <summary>
	/// Startup action that maps the "image" tag to the image figure loader.
	/// </summary>
	public class RegisterDocumentHandlers : ContextualAction, ContextSensitive {

		#region implemented abstract members of ContextualAction

		public void Invoke(object context) {
			// Document elements tagged "image" are loaded as ImageFigure.
			FigureLoader.RegisterByTagName("image", typeof(ImageFigureLoader<ImageFigure>));
		}
		#endregion
	}
}
