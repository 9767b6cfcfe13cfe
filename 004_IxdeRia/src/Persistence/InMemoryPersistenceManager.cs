using System;
using System.Collections.Generic;
using System.IO;
using IxdeRia.Core;
using IxdeRia.Figures;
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

		/// <summary>
		/// Takes an in-memory copy of aFigure: a tree of the values its Write gives, which does not
		/// change when the figure does.
		/// </summary>
		public InMemoryRepresentation Write(Figure aFigure)
		{
			Initialize();
			PersistenceOutput vOutput = CreateOutput();
			Write(aFigure, vOutput);
			return (InMemoryRepresentation)((InMemoryPersistenceOutput)vOutput).Output;
		}

		/// <summary>
		/// Writes the in-memory copy of aFigure as XML.
		/// </summary>
		public override void Write(Figure aFigure, Stream aOutputStream)
		{
			Write(Write(aFigure), aOutputStream);
		}
		
		protected override PersistenceInput CreateInput(Object aData)
		{
			return new InMemoryPersistenceInput((InMemoryRepresentation)aData);
		}

		protected override PersistenceOutput CreateOutput()
		{
			return new InMemoryPersistenceOutput();
		}

		/// <summary>
		/// Writes the representation as XML, through the streaming XML manager.
		/// </summary>
		public override void Write(InMemoryRepresentation aRepresentation, Stream aOutputStream)
		{
			new StreamingXmlPersistenceManager(null).Write(aRepresentation, aOutputStream);
		}
		
		/// <summary>
		/// The override for live figures. The overload below handles representations that were
		/// already captured.
		/// </summary>
		protected override void StartFigure(Figure aFigure, PersistenceOutput aOutput, bool aComposite)
		{
			((InMemoryPersistenceOutput)aOutput).Push(aFigure.PersistenceName, aComposite);
		}
		
		protected override void EndFigure(Figure aFigure, PersistenceOutput aOutput)
		{
			((InMemoryPersistenceOutput)aOutput).Pop();
		}
		
		protected override void StartFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
			((InMemoryPersistenceOutput)aOutput).Push(aRepresentation.Id, aRepresentation.ChildCount > 0);
		}
		
		protected override void EndFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
			((InMemoryPersistenceOutput)aOutput).Pop();
		}
	}
}
