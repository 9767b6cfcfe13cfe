/*
 * Duplicates the active layer as one undo step by writing it to a memory stream with the binary
 * persistence manager and reading it back as a new layer object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Meltetix.Collections;
using IxdeRia.Persistence;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	public class DuplicateLayerAction : ContextualAction, ContextSensitive
	{
		private readonly Dictionary<string, Type> figureDictionary;

		public DuplicateLayerAction(Dictionary<string, Type> aFigureDictionary)
		{
			figureDictionary = aFigureDictionary;
		}

		/// <summary>
		/// The copy, written and read back with its figures, goes just above the active layer and
		/// becomes the active one.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Duplicate Layer", (aDrawing, aManager) => {
				int vIndex = aDrawing.ActiveLayer;
				// The persistence manager takes a two-way map between names and figure types, so
				// the figure dictionary is copied into one on each invocation.
				BiDirectionalOneToOneDictionary<string, Type> vTypes = new BiDirectionalOneToOneDictionary<string, Type>();
				foreach (KeyValuePair<string, Type> vType in figureDictionary)
				{
					vTypes.Add(vType.Key, vType.Value);
				}
				StreamingBinaryPersistenceManager vManager = new StreamingBinaryPersistenceManager(vTypes);
				MemoryStream vStream = new MemoryStream();
				vManager.Write(aDrawing.Layers[vIndex], vStream, false);
				// Writing leaves the stream at its end, so it is rewound for the read to start at
				// the first byte.
				vStream.Position = 0;
				aDrawing.AddFigure(vManager.Read(vStream));
				// The read layer is expected at the last index after AddFigure, and it is moved
				// from there to just above the original.
				aDrawing.MoveLayer(aDrawing.Layers.Count - 1, vIndex + 1);
				aDrawing.ActiveLayer = vIndex + 1;
			});
		}
	}
}
