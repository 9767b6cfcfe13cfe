using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Figures;
using Newtonsoft.Json;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// A drawing started from template data: the template (JSON, as the shipped documents) gives
	/// its page title and settings, the paper size its page; it has the editor's page margins.
	/// </summary>
	[JsonObject (MemberSerialization.OptIn)]
	public class Drawing : TDDrawing
	{
		/// <summary>
		/// The MIME type and file name extension of each kind of file a drawing is exported as;
		/// the native drawing is kept as XML.
		/// </summary>
		public const string XML = "application/xml";
		public const string ExtensionString = ".tdd";

		public const string SVG = "image/svg+xml";
		public const string SVGExtensionString = ".svg";

		public const string PDF = "application/pdf";
		public const string PDFExtensionString = ".pdf";

		public const string VDX = "application/vnd.visio";
		public const string VDXExtensionString = ".vdx";

		public const string PNG = "image/png";
		public const string PNGExtensionString = ".png";

		public const string JPEG = "image/jpeg";
		public const string JPEGExtensionString = ".jpg";

		private DrawingSettings settings;

		public Drawing ()
		{
		}

		public Drawing (string aTemplateData) : this (aTemplateData, null)
		{
		}

		public Drawing (string aTemplateData, string aTitle)
		{
			JsonConvert.PopulateObject (aTemplateData, this);
			if (aTitle != null)
				PageTitle = aTitle;
		}

		[JsonProperty]
		public string PageTitle { get; set; }

		/// <summary>
		/// Setting it sizes the page to the settings' paper.
		/// </summary>
		[JsonProperty]
		public DrawingSettings Settings {
			get { return settings; }
			set {
				settings = value;
				if (value != null && value.PaperSize != null)
					PageSize = value.PaperSize.SizeInPixels;
			}
		}

		/// <summary>
		/// The colours the drawing's new figures get.
		/// </summary>
		public FigureStyle DrawingStyle { get; set; }
	}

	public class DrawingSettings
	{
		public PaperSize PaperSize { get; set; }
	}
}
