/*
 * Keeps a list of updaters and calls Update on each one when the view's selection changes or its
 * drawing reports a figure event. Both events reach Update, since UpdateAll only calls it;
 * subclasses can override either.
 */
using System.Collections.Generic;
using Meltetix.Adapters;
using IxdeRia.Core;

namespace IxdeRia.Extensions.Updates
{
	public class StandardUpdatesProvider : UpdatesProvider
	{
		/// <summary>
		/// Updaters are kept in the order they were added. One added twice is called twice, and
		/// each RemoveUpdater removes one entry.
		/// </summary>
		private readonly List<Updatable> updaters;

		public StandardUpdatesProvider()
		{
			updaters = new List<Updatable>();
		}

		public void AddUpdater(Updatable aUpdatable)
		{
			updaters.Add(aUpdatable);
		}

		public void RemoveUpdater(Updatable aUpdatable)
		{
			updaters.Remove(aUpdatable);
		}

		public void SelectionChanged(DrawingView aDrawingView)
		{
			Update();
		}

		public void DrawingUpdated(Figure aFigure, FigureEvent aEventArgs)
		{
			UpdateAll();
		}

		/// <summary>
		/// Runs over a copy, so an updater may remove itself.
		/// </summary>
		protected virtual void Update()
		{
			foreach (Updatable vUpdatable in updaters.ToArray())
			{
				vUpdatable.Update();
			}
		}

		protected virtual void UpdateAll()
		{
			Update();
		}
	}
}
