using System.IO;
using GalviZo;
using Meltetix.Actions;
using Meltetix.Document;
using Meltetix.TouchDraw.Document;

namespace Meltetix.TouchDraw.Browser.Actions
{
	/// <summary>
	/// Starts a new drawing on the default paper (A4; Letter for inches) in the folder that is the
	/// context, as a drawing file (.tdd) named after the product, numbered when the name is taken.
	/// </summary>
	public class CreateDrawingAction : ContextualAction
	{
		public async void Invoke (object aContext)
		{
			VFSDirectory vDirectory = (VFSDirectory)aContext;
			UnitType vPaper = TDApp.DEFAULT_UNITSYSTEM == UnitSystem.Metric ? UnitType.A4 : UnitType.Letter;
			VirtualFile vNew = (VirtualFile)TDApp.Singleton.CreateNewFile (TDApp.DEFAULT_UNITSYSTEM, vPaper, 0, 0);
			VFSFile vFile = vDirectory.CreateChildFileFromFileName (Path.ChangeExtension (vNew.Name, ".tdd"), ConflictOption.CreateNewWithSuffix);
			using (Stream vStream = await vFile.GetOutputStreamAsync ())
				await new XmlFigureSaver (TDApp.Singleton.AppContext).SaveToStreamAsync ((Drawing)vNew.Content, vStream);
		}
	}
}
