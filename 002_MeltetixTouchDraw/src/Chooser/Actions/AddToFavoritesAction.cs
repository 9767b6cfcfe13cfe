using System.Collections.Generic;
using GalviZo;
using Meltetix.Actions;

namespace Meltetix.TouchDraw.Chooser.Actions
{
	/// <summary>
	/// Chooser action that stars a file, holding the manager and the supported extensions.
	/// </summary>
	public class AddToFavoritesAction : ContextualAction, ContextSensitive
	{
		readonly StarredDrawingsManager manager;

		readonly List<string> supportedExtensions;

		public AddToFavoritesAction()
		{
		}

		public void Invoke(object context)
		{
		}
	}
}
