using System;
using System.Collections.Generic;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Copies a layer. The dictionary maps figure names to types so the figures can be rebuilt.
	/// </summary>
	public class DuplicateLayerAction : ContextualAction, ContextSensitive
	{
		private readonly Dictionary<string, Type> figureDictionary;

		public DuplicateLayerAction(Dictionary<string, Type> aFigureDictionary)
		{
		}

		public virtual void Invoke(object aContext)
		{
		}
	}
}
