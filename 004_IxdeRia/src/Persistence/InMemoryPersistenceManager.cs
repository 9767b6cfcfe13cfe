using System;
using System.Collections.Generic;
using System.IO;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Geom;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	/// <summary>
	/// Persistence that targets InMemoryRepresentation trees. aFigures in the first constructor
	/// maps stored type names to figure types.
	/// </summary>
	public class InMemoryPersistenceManager : AbstractPersistenceManager
	{
		public InMemoryPersistenceManager(Dictionary<string, Type> aFigures) : base(aFigures)
		{
		}
		
		public InMemoryPersistenceManager()
		{
		}

		public override void Write(Figure aFigure, Stream aOutputStream)
		{
		}
		
		public override void Write(InMemoryRepresentation aRepresentation, Stream aOutputStream)
		{
		}
		
		/// <summary>
		/// The override for live figures. The overload below handles representations that were
		/// already captured.
		/// </summary>
		protected override void StartFigure(Figure aFigure, PersistenceOutput aOutput, bool aComposite)
		{
		}
		
		protected override void EndFigure(Figure aFigure, PersistenceOutput aOutput)
		{
		}
		
		protected override void StartFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
		}
		
		protected override void EndFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
		}
	}
}
