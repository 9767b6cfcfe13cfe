using System;
using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Editor;
using Newtonsoft.Json;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The templates new drawings start from, by name: "&lt;paper&gt;Empty" (A4Empty, Letter...) is an
	/// empty page of that paper; any other name is a template document (.json) among the user's
	/// templates or those shipped with the program.
	/// </summary>
	public class TemplateProvider
	{
		public static readonly TemplateProvider INSTANCE = new TemplateProvider ();

		/// <summary>
		/// The template's data, or null when there is no template of that name.
		/// </summary>
		public string GetTemplateData (string aName)
		{
			UnitType vType;
			if (aName.EndsWith ("Empty") && Enum.TryParse (aName.Substring (0, aName.Length - "Empty".Length), out vType) && vType != UnitType.Custom) {
				UnitSystem vSystem = (vType == UnitType.Letter || vType == UnitType.Tabloid) ? UnitSystem.Imperial : UnitSystem.Metric;
				return JsonConvert.SerializeObject (new { Settings = new DrawingSettings { PaperSize = new PaperSize { System = vSystem, Type = vType } } });
			}

			foreach (string vDirectory in new[] { Path.Combine (TDConstants.DocumentsDirectoryPath, "Templates"), TDConstants.InitialDocumentsDirectoryPath }) {
				string vPath = Path.Combine (vDirectory, aName + ".json");
				if (File.Exists (vPath))
					return File.ReadAllText (vPath);
			}
			return null;
		}
	}

	/// <summary>
	/// Reads drawings from template data.
	/// </summary>
	public static class DrawingReader
	{
		/// <summary>
		/// The drawing the data describes, titled aTitle; a template without paper gets an empty
		/// page of the unit system's standard paper (A4 or Letter).
		/// </summary>
		public static Task<Drawing> GetDrawingAsync (string aTemplateData, string aTitle, bool aIsTemplate, UnitSystem aUnitSystem)
		{
			Drawing vDrawing = new Drawing (aTemplateData, aTitle);
			if (vDrawing.Settings == null)
				vDrawing.Settings = new DrawingSettings { PaperSize = new PaperSize { System = aUnitSystem, Type = aUnitSystem == UnitSystem.Metric ? UnitType.A4 : UnitType.Letter } };
			return Task.FromResult (vDrawing);
		}
	}

	/// <summary>
	/// The style new drawings start with: black strokes on white fills.
	/// </summary>
	public class StyleProvider
	{
		public static readonly StyleProvider INSTANCE = new StyleProvider ();

		public FigureStyle DefaultStyle {
			get { return new FigureStyle { StrokeColor = StandardColors.Black, FillColor = StandardColors.White }; }
		}
	}

	public static class TransformUtilities
	{
		/// <summary>
		/// Scales the figure about its corner so it fits a aWidth x aHeight box, keeping its
		/// proportions; a figure that cannot be scaled is left as it is.
		/// </summary>
		public static void ResizeObjectToFit (Figure aObject, float aWidth, float aHeight)
		{
			Scalable vScalable = aObject as Scalable;
			if (vScalable == null || aObject.Width <= 0 || aObject.Height <= 0)
				return;
			vScalable.Scale (Math.Min (aWidth / aObject.Width, aHeight / aObject.Height), true);
		}
	}
}
