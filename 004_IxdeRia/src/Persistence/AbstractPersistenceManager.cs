using System;
using System.Collections.Generic;
using System.IO;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.Common;

namespace IxdeRia.Persistence
{
	/// <summary>
	/// Holds the shared write logic. Subclasses supply the format through CreateInput, CreateOutput
	/// and the StartFigure/EndFigure overloads.
	/// </summary>
	public abstract class AbstractPersistenceManager
	{
		/// <summary>
		/// Maps stored type names to figure types.
		/// </summary>
		public Dictionary<String, Type> FigureDictionary { get; private set; }
		private readonly Dictionary<String, Type> figures;
		private List<ConnectionCallback> callbacks;
		/// <summary>
		/// The two lookups for dependent figures cover both directions. Keep them in step whenever
		/// an entry is added or removed.
		/// </summary>
		private readonly Dictionary<Figure, String> dependentFigureIds = new Dictionary<Figure, string>();
		private readonly Dictionary<string, Figure> dependentFigures = new Dictionary<string, Figure>();
		private int dependentIdCounter;
		/// <summary>
		/// Defaults to true, so composites with no children are written unless this is turned off.
		/// </summary>
		private bool writeEmptyComposites = true;

		protected AbstractPersistenceManager(Dictionary<String, Type> aFigures)
		{
		}

		protected AbstractPersistenceManager()
		{
		}
		
		public bool WriteEmptyComposites
		{
			set { }
		}
		
		public void Initialize()
		{
		}

		public abstract void Write(Figure aFigure, Stream aOutputStream);
		
		protected abstract PersistenceInput CreateInput(Object aData);
		
		protected abstract PersistenceOutput CreateOutput();
		
		/// <summary>
		/// StartFigure and EndFigure are overloaded for live figures and for InMemoryRepresentation
		/// trees. A subclass must implement both pairs.
		/// </summary>
		protected abstract void StartFigure(Figure aFigure, PersistenceOutput aOutput, Boolean aComposite);
		
		protected abstract void EndFigure(Figure aFigure, PersistenceOutput aOutput);
		
		protected abstract void StartFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput);
		
		protected abstract void EndFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput);
		
		public abstract void Write(InMemoryRepresentation aRepresentation, Stream aOutputStream);
		
		protected void Write(Figure aFigure, PersistenceOutput aOutput)
		{
		}
		
		protected void WriteCompositeFigure(CompositeFigure aCompositeFigure, PersistenceOutput aOutput)
		{
		}
		
		/// <summary>
		/// The arguments match ConnectionCallback's constructor, one for one.
		/// </summary>
		protected void RegisterForCallback(String aFigureId, ConnectionCallbackType aCallbackType, String aConnectionPointId, Connection aConnection)
		{
		}
		
		protected void RegisterDependentFigure(Figure aFigure, String aId)
		{
		}
		
		protected void WriteFigure(Figure aFigure, PersistenceOutput aOutput)
		{
		}
		
		protected void WriteConnectionAndDependencies(Figure aFigure, PersistenceOutput aOutput)
		{
		}
		
		/// <summary>
		/// Writes an InMemoryRepresentation tree that was already captured, not a live Figure.
		/// </summary>
		protected void Write(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
		}
		
		protected void WriteCompositeRepresentation(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
		}
		
		protected void WriteValue(String aKey, Object aValue, PersistenceOutput aOutput)
		{
		}
		
		protected void WriteRepresentation(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
		}
	}
}
