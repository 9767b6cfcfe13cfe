using Meltetix.Actions;
using Meltetix.Document;
using GalviZo;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Loaders;
using Meltetix.TouchDraw.Document;
using Meltetix.TouchDraw.Loaders;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Library;

namespace Meltetix.TouchDraw.Actions.Startup {
	/// <summary>
	/// Startup action that registers the loaders of the documents the app opens: drawings kept as
	/// XML (.tdd) or in the binary form (.tdb), SVG, Visio (VDX) and metafiles (EMF, WMF), the
	/// documents shipped with the program (.json), images (PNG, JPEG), and images for the
	/// "image" tag.
	/// </summary>
	public class RegisterDocumentHandlers : ContextualAction, ContextSensitive {

		#region implemented abstract members of ContextualAction

		public void Invoke(object context) {
			// Document elements tagged "image" are loaded as an ImageFigure on a drawing.
			FigureLoader.RegisterByTagName("image", typeof(ImageFigureLoader<StandardDrawing>));

			// Persisted figures are named by their class name.
			TDAppContext vAppContext = TDApp.Singleton.AppContext.AddFigureTypes();

			// New documents made from another file (an SVG) are saved as XML drawings among the
			// user's drawings.
			VFSStorageService vStorage = new VFSStorageService(TDConstants.VirtualDocumentsDirectory);
			DocumentService.RegisterLoader("tdd", new DrawingDocumentLoader(new XmlFigureLoader(vAppContext), new XmlFigureSaver(vAppContext), vStorage, "tdd"));
			DocumentService.RegisterLoader("tdb", new DrawingDocumentLoader(new BinaryFigureLoader(vAppContext), new BinaryFigureSaver(), vStorage, "tdb"));
			DocumentService.RegisterLoader("svg", new DrawingDocumentLoader(new SvgFigureLoader<StandardDrawing>(), new XmlFigureSaver(vAppContext), vStorage, "tdd"));
			DocumentService.RegisterLoader("vdx", new DrawingDocumentLoader(new VDXFigureLoader<StandardDrawing>(), new XmlFigureSaver(vAppContext), vStorage, "tdd"));
			DocumentService.RegisterLoader("emf", new DrawingDocumentLoader(new EMFFigureLoader<StandardDrawing>(), new XmlFigureSaver(vAppContext), vStorage, "tdd"));
			DocumentService.RegisterLoader("wmf", new DrawingDocumentLoader(new WMFFigureLoader<StandardDrawing>(), new XmlFigureSaver(vAppContext), vStorage, "tdd"));
			DocumentService.RegisterLoader("json", new DrawingDocumentLoader(new TemplateFigureLoader(), new XmlFigureSaver(vAppContext), vStorage, "tdd"));
			// Images open as a drawing holding the image.
			foreach (string vImageType in new[] { "png", "jpg", "jpeg" })
				DocumentService.RegisterLoader(vImageType, new ImageDocumentLoader(new XmlFigureSaver(vAppContext), vStorage));
		}
		#endregion
	}
}
