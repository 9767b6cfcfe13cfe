using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Meltetix.Common;
using Meltetix.Services.Cloud;
using IxdeRia.Core;
using IxdeRia.Document;
using Meltetix.Document;
using Meltetix.MonoTouch.VFS;
using GalviZo;
using Meltetix.TouchDraw.Actions;
using Meltetix.TouchDraw.Actions.Startup;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Registration;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw
{
	public partial class TDApp
	{
		/// <summary>
		/// Public so other parts of the app can lock on the same object during loading.
		/// </summary>
		public object loadLock = new object ();
		
		private object thaiCalendar;
		private UIViewController activeViewController;
		private VFSDirectory currentDirectory;
		private DrawingsViewController drawingsViewController;
		private TDDrawingEditorController editorController;
		
		/// <summary>
		/// The unit system drawings made from a template without paper start in.
		/// </summary>
		public const UnitSystem DEFAULT_UNITSYSTEM = UnitSystem.Metric;

		private static TDApp instance;
		private static readonly object instanceLock = new object ();
		private UIPopoverController popoverForSplit;
		private readonly MainWindowController mainWindowController = new MainWindowController ();

		public TDApp ()
		{
		}

		public static TDApp INSTANCE {
			set { instance = value; }
		}

		/// <summary>
		/// The one app object, made on first use from whichever thread asks first.
		/// </summary>
		public static TDApp Singleton {
			get {
				lock (instanceLock) {
					if (instance == null)
						instance = new TDApp ();
					return instance;
				}
			}
		}

		/// <summary>
		/// Set for a company's build of the app; null in the app sold to everyone.
		/// </summary>
		public static Preferences CompanyPreferences {
			get { return null; }
		}

		/// <summary>
		/// The cloud service the clipboard is kept on; null until the cloud set-up made one.
		/// </summary>
		public CloudService CloudService { get; set; }

		public JsonCloudServiceDefinitionManager CloudServiceDefinitionManager { get; set; }

		/// <summary>
		/// The names drawings' figures are stored under, shared by the app's loaders and savers.
		/// </summary>
		public TDAppContext AppContext { get; } = new TDMTAppContext ();

		public MainWindowController MainWindowController {
			get { return mainWindowController; }
		}

		/// <summary>
		/// The folder the cloud clipboard's files are kept in while the app runs.
		/// </summary>
		public string ClipboardTemp {
			get { return Path.Combine (TDConstants.TempDirectoryPath, "Clipboard"); }
		}

		public DirectoryInfo PreviewDirectory {
			get { return TDConstants.PreviewDirectory; }
		}

		public DirectoryInfo TempDirectory {
			get { return TDConstants.TempDirectory; }
		}

		/// <summary>
		/// True when there is a cloud service whose clipboard is not connected.
		/// </summary>
		public Task<bool> NeedsReconnect ()
		{
			return Task.FromResult (CloudService != null && CloudService.ClipboardFile == null);
		}

		public UIPopoverController PopoverForSplit {
			set { popoverForSplit = value; }
		}

		public VFSDirectory CurrentDirectory {
			set {
				currentDirectory = value;
			}
		}
		
		/// <summary>
		/// Any non-browser controller drops the browser reference, so it cannot be used once
		/// another screen is active.
		/// </summary>
		public UIViewController RootViewController {
			set {
				activeViewController = value;

				if (!(value is DrawingsViewController))
					drawingsViewController = null;
			}
		}

		public UIViewController ActiveViewController {
			set { 
				activeViewController = value;

				if (!(value is DrawingsViewController))
					drawingsViewController = null;
			}
		}

		public TDDrawingEditorController EditorController {
			get {
				return editorController;
			}
			set {
				editorController = value;
			}
		}
		
		/// <summary>
		/// Returns null when the template name has no template data.
		/// </summary>
		public async Task<VFSFile> CreateFileAsync (string aTemplateName)
		{
			string vTemplateSource = TemplateProvider.INSTANCE.GetTemplateData (aTemplateName);
			return await CreateFileAsyncInner (vTemplateSource, Product.TD.GetString () + ".json");
		}
		
		private async Task<VFSFile> CreateFileAsyncInner (String aTemplateSource, String aFirstPageFileTitle)
		{
			// if specified template had no template value, load designated template
			if (aTemplateSource == null)
				return null;
			
			// The page title is set again after reading so the first page always carries the given
			// name.
			Drawing vDrawing = await DrawingReader.GetDrawingAsync (aTemplateSource, aFirstPageFileTitle, true, DEFAULT_UNITSYSTEM);
			vDrawing.PageTitle = aFirstPageFileTitle;
				
			return CreateFile (vDrawing);
		}
		
		public VFSFile CreateNewFile (UnitSystem aSystem, UnitType aSize, int w, int h)
		{
			String vTemplateData = GetEmptyTemplateDataFileName(aSystem, aSize, w, h);
			
			if (vTemplateData == null)
			    return null;
			
			var vDrawing = new Drawing (vTemplateData) {
				PageTitle = Product.TD.GetString ()+ ".json",
				Settings = new DrawingSettings ()
				{
					PaperSize = new PaperSize {
						System = aSystem,
						Type = aSize,
						Width = w,
						Height = h
					}
				} 
			};

			return CreateFile (vDrawing);
		}
		
		/// <summary>
		/// Starts an empty drawing of the given paper size and puts the object on its first layer.
		/// </summary>
		public VFSFile CreateFile (Figure aObject, PaperSize paperSize, InsertMethod insertMethod)
		{
			var vDrawing = new Drawing (GetEmptyTemplateDataFileName (paperSize), Product.TD.GetString () + ".json") {
				PageTitle = Product.TD.GetString () + ".json",
				Settings = new DrawingSettings { PaperSize = paperSize }
			};

			vDrawing.AddFigure (aObject);

			// Resize - this is currently duplicate code, but could just be called instead
			if (insertMethod == InsertMethod.Fit)
				TransformUtilities.ResizeObjectToFit (aObject, vDrawing.Settings.PaperSize.Width, vDrawing.Settings.PaperSize.Height);

			return CreateFile (vDrawing);
		}
		
		/// <summary>
		/// A drawing made from the template data, under the title.
		/// </summary>
		public VFSFile CreateFile (string aTemplateData, string aTitle)
		{
			return CreateFile (new Drawing (aTemplateData, aTitle));
		}

		/// <summary>
		/// The drawing the file holds, read with the loader of its type; null when it holds none
		/// that can be read.
		/// </summary>
		public async Task<Figure> GetFigureAsync (VFSFile aFile)
		{
			try {
				FigureDocument vDocument = await new DocumentService ().Open (aFile) as FigureDocument;
				return (vDocument == null) ? null : vDocument.Figure;
			} catch (Exception) {
				return null;
			}
		}

		/// <summary>
		/// Overwrites any style already on the drawing with the default style.
		/// </summary>
		public VFSFile CreateFile (Drawing aDrawing)
		{
			aDrawing.DrawingStyle = StyleProvider.INSTANCE.DefaultStyle;
			return new VirtualFile(0, Product.TD.GetString () + ".json", aDrawing);
		}
		
		/// <summary>
		/// For custom sizes the nearest template is picked by unit system and shape: square metric
		/// gives A4, other metric sizes give A3, square imperial gives Letter, and other imperial
		/// sizes give Tabloid.
		/// </summary>
		private String GetEmptyTemplateDataFileName(UnitSystem aPaperUnit, UnitType aPaperType, int w, int h)
		{
		    // The template key is the enum name plus "Empty", for example A4 becomes "A4Empty".
		    if (aPaperType != UnitType.Custom)
				return TemplateProvider.INSTANCE.GetTemplateData(aPaperType + "Empty");
		
			if (aPaperUnit == UnitSystem.Metric) {
				if (w == h)
					return TemplateProvider.INSTANCE.GetTemplateData (UnitType.A4.ToString () + "Empty");
				else
					return TemplateProvider.INSTANCE.GetTemplateData (UnitType.A3.ToString () + "Empty");
			}
			else {
				if (w == h)
					return TemplateProvider.INSTANCE.GetTemplateData (UnitType.Letter.ToString () + "Empty");
				else
					return TemplateProvider.INSTANCE.GetTemplateData (UnitType.Tabloid.ToString () + "Empty");
			}
		}
		
		private String GetEmptyTemplateDataFileName(PaperSize paperSize)
		{
			return GetEmptyTemplateDataFileName (paperSize.System, paperSize.Type, paperSize.Width, paperSize.Height);
		}
	}
}
