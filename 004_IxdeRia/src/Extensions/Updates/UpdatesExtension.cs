using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Extensions.Updates
{
	/// <summary>
	/// Keeps one updates provider per view.
	/// </summary>
	public static class UpdatesExtension
	{
		/// <summary>
		/// Entries stay in this map until the view is unregistered.
		/// </summary>
		private static readonly Dictionary<DrawingView, UpdatesProvider> _providers;

		public static void RegisterUpdatesProvider(this DrawingView aDrawingView, UpdatesProvider aProvider)
		{
		}

		private static void HandleDrawingRemovedFromView(DrawingView aDrawingView, DrawingFigure aDrawing)
		{
		}

		private static void HandleDrawingAddedToView(DrawingView aDrawingView, DrawingFigure aDrawing)
		{
		}

		public static void UnregisterUpdatesProviderForView(this DrawingView aDrawingView)
		{
		}

		static UpdatesExtension()
		{
		}
	}
}
