using System;
using System.Collections.Generic;
using IxdeRia.Core;
using Meltetix.Collections;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// A place to share resources across the Touch Draw applcation
	/// </summary>
	public class TDAppContext
	{
		/// <summary>
		/// One-to-one name and figure type map, readable in both directions.
		/// </summary>
		readonly BiDirectionalOneToOneDictionary<string, Type> figureDictionary;

		public TDAppContext()
		{
			figureDictionary = new BiDirectionalOneToOneDictionary<string, Type>();
		}

		public BiDirectionalOneToOneDictionary<string, Type> TypeMappings => figureDictionary;

		/// <summary>
		/// Returns the forward view, from name to type, that factories and controllers take.
		/// </summary>
		public Dictionary<string, Type> NameToTypeMap => figureDictionary.GetForward();

		/// <summary>
		/// Names every figure type that can be made empty by its class name, as drawings are
		/// persisted; names already mapped stay as they are.
		/// </summary>
		public TDAppContext AddFigureTypes()
		{
			foreach (Type vType in typeof(Figure).Assembly.GetTypes())
				if (typeof(Figure).IsAssignableFrom(vType) && !vType.IsAbstract && vType.GetConstructor(Type.EmptyTypes) != null && !NameToTypeMap.ContainsKey(vType.Name))
					figureDictionary.Add(vType.Name, vType);
			return this;
		}
	}
}
