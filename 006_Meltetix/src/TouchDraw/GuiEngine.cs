using System.Collections.Generic;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The texts of the browser's dialogs, by key; a key without a text shows as itself.
	/// </summary>
	public static class GuiEngine
	{
		public static readonly StringTable Strings = new StringTable ();

		public class StringTable
		{
			private readonly Dictionary<string, string> texts = new Dictionary<string, string> {
				{ "CreateFolder.alertTitle", "New Folder" },
				{ "createEntry.AreYouSure", "Enter a name for the new folder." },
				{ "CreateFolder.cancelButton", "Cancel" },
				{ "CreateFolder.createButton", "Create" },
				{ "CreateFolder.defaultName", "Folder name" },
				{ "CreateFolder.emptyName", "A folder needs a name." },
				{ "NewName.alertTitle", "Name" },
				{ "NewName.okButton", "OK" },
			};

			public string this [string aKey] {
				get {
					string vText;
					return texts.TryGetValue (aKey, out vText) ? vText : aKey;
				}
			}
		}
	}
}
