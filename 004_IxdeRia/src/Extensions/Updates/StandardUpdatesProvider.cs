using System.Collections.Generic;
using Meltetix.Adapters;
using IxdeRia.Core;

namespace IxdeRia.Extensions.Updates
{
	/// <summary>
	/// Sends selection and drawing changes on to the registered updaters.
	/// </summary>
	public class StandardUpdatesProvider : UpdatesProvider
	{
		private readonly List<Updatable> updaters;

		public StandardUpdatesProvider()
		{
		}

		public void AddUpdater(Updatable aUpdatable)
		{
		}

		public void RemoveUpdater(Updatable aUpdatable)
		{
		}

		/// <summary>
		/// Called when the selection of a view changes.
		/// </summary>
		public void SelectionChanged(DrawingView aDrawingView)
		{
		}

		/// <summary>
		/// Called when a figure in the drawing changes.
		/// </summary>
		public void DrawingUpdated(Figure aFigure, FigureEvent aEventArgs)
		{
		}

		protected virtual void Update()
		{
		}

		protected virtual void UpdateAll()
		{
		}
	}
}
