/*
 * Connects one updates provider per drawing view to that view's selection event and to the figure
 * events of whichever drawing the view shows. The static handlers look the provider up by view in
 * a shared map, so the same methods serve every view. Registering first unregisters, and
 * unregistering detaches from the current drawing before dropping the map entry.
 */
using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Extensions.Updates
{
	public static class UpdatesExtension
	{
		private static readonly Dictionary<DrawingView, UpdatesProvider> _providers;

		/// <summary>
		/// The provider hears of the view's selection and of its drawing, now and after each
		/// change of drawing. A provider already there is replaced.
		/// </summary>
		public static void RegisterUpdatesProvider(this DrawingView aDrawingView, UpdatesProvider aProvider)
		{
			aDrawingView.UnregisterUpdatesProviderForView();
			// The entry is stored before any handler is attached, because the drawing handlers
			// read it, including the call for the current drawing just below.
			_providers[aDrawingView] = aProvider;
			aDrawingView.SelectionChanged += aProvider.SelectionChanged;
			aDrawingView.DrawingAddedToView += HandleDrawingAddedToView;
			aDrawingView.DrawingRemovedFromView += HandleDrawingRemovedFromView;
			if (aDrawingView.Drawing != null)
			{
				HandleDrawingAddedToView(aDrawingView, aDrawingView.Drawing);
			}
		}

		private static void HandleDrawingRemovedFromView(DrawingView aDrawingView, DrawingFigure aDrawing)
		{
			((Figure)aDrawing).FigureEventHandlers -= _providers[aDrawingView].DrawingUpdated;
		}

		private static void HandleDrawingAddedToView(DrawingView aDrawingView, DrawingFigure aDrawing)
		{
			((Figure)aDrawing).FigureEventHandlers += _providers[aDrawingView].DrawingUpdated;
		}

		public static void UnregisterUpdatesProviderForView(this DrawingView aDrawingView)
		{
			UpdatesProvider vProvider;
			if (!_providers.TryGetValue(aDrawingView, out vProvider))
			{
				return;
			}
			if (aDrawingView.Drawing != null)
			{
				// Detaches while the map entry still exists, since the handler looks the provider
				// up there.
				HandleDrawingRemovedFromView(aDrawingView, aDrawingView.Drawing);
			}
			aDrawingView.SelectionChanged -= vProvider.SelectionChanged;
			aDrawingView.DrawingAddedToView -= HandleDrawingAddedToView;
			aDrawingView.DrawingRemovedFromView -= HandleDrawingRemovedFromView;
			_providers.Remove(aDrawingView);
		}

		static UpdatesExtension()
		{
			_providers = new Dictionary<DrawingView, UpdatesProvider>();
		}
	}
}
