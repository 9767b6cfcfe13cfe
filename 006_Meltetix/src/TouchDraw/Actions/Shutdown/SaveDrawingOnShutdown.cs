using System;

using IxdeRia.Core;
using IxdeRia.Document;
using Meltetix.MonoTouch.App;
using Meltetix.MonoTouch.Drawing;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Util;
using GalviZo;

namespace Meltetix.TouchDraw.Actions.Shutdown
{
	public static class SaveDrawingOnShutdown
	{
		/// <summary>
		/// Async void: the shutdown caller cannot await it, so the save may still be running when
		/// control returns to that caller.
		/// </summary>
		public static async void Action(ShutdownType aType)
		{
			// The drawing open in the editor is saved when it has changes.
			TDDrawingEditorController vEditor = TDApp.Singleton.EditorController;
			if (vEditor != null && vEditor.NeedsToSave)
				await vEditor.SaveAsync();
		}
	}
}
