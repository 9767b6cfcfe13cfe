/*
 * Walks a figure tree and passes it to a PersistenceOutput through abstract Start/End hooks that
 * subclasses supply. Each storable figure writes its own values, then its connection ends, its ID
 * and its dependent figures, then any children. Figures referenced from elsewhere in the tree get
 * ids "_1", "_2" and so on from a counter, held in two dictionaries, one for each direction.
 * Initialize resets these and the connection callbacks, so ids restart at "_1" only when it runs
 * before a write. A second path writes an InMemoryRepresentation tree back out through the same
 * hooks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	public abstract class AbstractPersistenceManager
	{
		/// <summary>
		/// FigureDictionary and figures hold the same dictionary passed in; the parameterless
		/// constructor leaves both null.
		/// </summary>
		public Dictionary<String, Type> FigureDictionary { get; private set; }
		private readonly Dictionary<String, Type> figures;
		private List<ConnectionCallback> callbacks;
		private readonly Dictionary<Figure, String> dependentFigureIds = new Dictionary<Figure, string>();
		private readonly Dictionary<string, Figure> dependentFigures = new Dictionary<string, Figure>();
		private int dependentIdCounter;
		/// <summary>
		/// Starts true, so a composite with no children is still written unless
		/// WriteEmptyComposites is set false.
		/// </summary>
		private bool writeEmptyComposites = true;

		protected AbstractPersistenceManager(Dictionary<String, Type> aFigures)
		{
			FigureDictionary = aFigures;
			figures = aFigures;
			callbacks = new List<ConnectionCallback>();
		}

		protected AbstractPersistenceManager()
		{
			callbacks = new List<ConnectionCallback>();
		}
		
		public bool WriteEmptyComposites
		{
			set { writeEmptyComposites = value; }
		}
		
		/// <summary>
		/// Without this, ids keep counting from the previous write and figures registered then keep
		/// their old ids.
		/// </summary>
		public void Initialize()
		{
			callbacks = new List<ConnectionCallback>();
			dependentFigureIds.Clear();
			dependentFigures.Clear();
			dependentIdCounter = 0;
		}

		public abstract void Write(Figure aFigure, Stream aOutputStream);
		
		protected abstract PersistenceInput CreateInput(Object aData);
		
		protected abstract PersistenceOutput CreateOutput();
		
		protected abstract void StartFigure(Figure aFigure, PersistenceOutput aOutput, Boolean aComposite);
		
		protected abstract void EndFigure(Figure aFigure, PersistenceOutput aOutput);
		
		protected abstract void StartFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput);
		
		protected abstract void EndFigure(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput);
		
		public abstract void Write(InMemoryRepresentation aRepresentation, Stream aOutputStream);
		
		protected void Write(Figure aFigure, PersistenceOutput aOutput)
		{
			// A figure that is not storable is skipped together with its children and dependents.
			if (!aFigure.IsStorable)
			{
				return;
			}
			CompositeFigure vComposite = aFigure as CompositeFigure;
			if (vComposite != null)
			{
				WriteCompositeFigure(vComposite, aOutput);
			}
			else
			{
				WriteFigure(aFigure, aOutput);
			}
		}
		
		protected void WriteCompositeFigure(CompositeFigure aCompositeFigure, PersistenceOutput aOutput)
		{
			if (!writeEmptyComposites && aCompositeFigure.Figures.Count == 0)
			{
				return;
			}
			// Order of output: start, the figure's own values, connection ends, ID and dependents,
			// then children, then end.
			StartFigure(aCompositeFigure, aOutput, true);
			aCompositeFigure.Write(aOutput);
			WriteConnectionAndDependencies(aCompositeFigure, aOutput);
			foreach (Figure vChild in aCompositeFigure.Figures)
			{
				Write(vChild, aOutput);
			}
			EndFigure(aCompositeFigure, aOutput);
		}
		
		protected void RegisterForCallback(String aFigureId, ConnectionCallbackType aCallbackType, String aConnectionPointId, Connection aConnection)
		{
			callbacks.Add(new ConnectionCallback(aFigureId, aCallbackType, aConnectionPointId, aConnection));
		}
		
		protected void RegisterDependentFigure(Figure aFigure, String aId)
		{
			// Dictionary.Add throws ArgumentException when the figure or the id is already
			// registered; IdOf looks the figure up first, so its own calls avoid this.
			dependentFigureIds.Add(aFigure, aId);
			dependentFigures.Add(aId, aFigure);
		}
		
		protected void WriteFigure(Figure aFigure, PersistenceOutput aOutput)
		{
			StartFigure(aFigure, aOutput, false);
			aFigure.Write(aOutput);
			WriteConnectionAndDependencies(aFigure, aOutput);
			EndFigure(aFigure, aOutput);
		}
		
		protected void WriteConnectionAndDependencies(Figure aFigure, PersistenceOutput aOutput)
		{
			Connection vConnection = aFigure as Connection;
			if (vConnection != null)
			{
				// Null when that end is free or its point is not found among a connectable
				// figure's points; the key is then left out.
				String vSource = ConnectionPointId(vConnection.Start);
				String vTarget = ConnectionPointId(vConnection.End);
				if (vSource != null)
				{
					aOutput.Write("SOURCE", vSource);
				}
				if (vTarget != null)
				{
					aOutput.Write("TARGET", vTarget);
				}
			}
			if (aFigure is Connectable)
			{
				// Ids are handed out on first use. If a connection is written before its target,
				// SOURCE takes "_1 2" and the target later writes ID "_1" from the same map.
				aOutput.Write("ID", IdOf(aFigure));
			}
			if (aFigure.DependentFigures.Count > 0)
			{
				// Each dependent is written inside an element named after its id; a non-storable
				// dependent leaves that element empty.
				aOutput.StartElement("DEPENDENTFIGURES");
				foreach (Figure vDependent in aFigure.DependentFigures)
				{
					aOutput.StartElement(IdOf(vDependent));
					Write(vDependent, aOutput);
					aOutput.EndElement();
				}
				aOutput.EndElement();
			}
		}
		
		protected void Write(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
			// Only the child count decides: a representation with no children goes through
			// WriteRepresentation, even if it was created as composite.
			if (aRepresentation.ChildCount > 0)
			{
				WriteCompositeRepresentation(aRepresentation, aOutput);
			}
			else
			{
				WriteRepresentation(aRepresentation, aOutput);
			}
		}
		
		protected void WriteCompositeRepresentation(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
			StartFigure(aRepresentation, aOutput);
			WriteValues(aRepresentation, aOutput);
			foreach (InMemoryRepresentation vChild in aRepresentation.Children)
			{
				Write(vChild, aOutput);
			}
			EndFigure(aRepresentation, aOutput);
		}
		
		protected void WriteValue(String aKey, Object aValue, PersistenceOutput aOutput)
		{
			PersistenceManagerExtensions.WriteValue(aKey, aValue, aOutput);
		}
		
		private void WriteValues(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
			foreach (KeyValuePair<String, Object> vValue in aRepresentation.Values)
			{
				WriteValue(vValue.Key, vValue.Value, aOutput);
			}
		}

		/// <summary>
		/// The id the written figures know aFigure by: "_" and a number, counted per manager.
		/// </summary>
		private String IdOf(Figure aFigure)
		{
			String vId;
			if (!dependentFigureIds.TryGetValue(aFigure, out vId))
			{
				// The first unknown figure gets "_1", the next "_2"; the counter is shared by
				// every figure this manager names until Initialize.
				vId = "_" + (++dependentIdCounter);
				RegisterDependentFigure(aFigure, vId);
			}
			return vId;
		}

		/// <summary>
		/// The id of aFigure and the number of aPoint among its connection points, or null when
		/// aPoint is on no connectable figure.
		/// </summary>
		private String ConnectionPointId(ConnectionPoint aPoint)
		{
			Connectable vConnectable = aPoint?.Figure as Connectable;
			// The index follows the order of ConnectionPoints; a point missing from the list gives
			// -1 and so a null id. Example: figure "_3", point 0 gives "_3 0".
			int vIndex = vConnectable == null ? -1 : vConnectable.ConnectionPoints.ToList().IndexOf(aPoint);
			return vIndex < 0 ? null : IdOf(aPoint.Figure) + " " + vIndex;
		}

		protected void WriteRepresentation(InMemoryRepresentation aRepresentation, PersistenceOutput aOutput)
		{
			StartFigure(aRepresentation, aOutput);
			WriteValues(aRepresentation, aOutput);
			EndFigure(aRepresentation, aOutput);
		}
	}
}
