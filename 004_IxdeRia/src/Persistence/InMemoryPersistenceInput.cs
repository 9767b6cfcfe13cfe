/*
 * Reads an InMemoryRepresentation tree one node at a time. current is the node being read, and
 * stack holds its ancestors with the nearest at index 0. NavigateTo pushes current and moves into
 * a child; NavigateBack pops. Values are read by key from current only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxdeRia.Persistence
{
	public class InMemoryPersistenceInput : AbstractPersistenceInput, Core.PersistenceInput
	{
		public Dictionary<String, Object> cache = new Dictionary<String, Object>();
		
		private readonly List<InMemoryRepresentation> stack = new List<InMemoryRepresentation>();
		private InMemoryRepresentation current;
		
		public InMemoryPersistenceInput(InMemoryRepresentation aData)
		{
			current = aData;
		}
		
		public override int ChildCount => this.current.ChildCount;

		public override string CurrentId => current.Id;

		public override bool IsParent()
		{
			return current.ChildCount > 0;
		}

		public bool HasAttribute(String aKey)
		{
			return current.Values.ContainsKey(aKey);
		}

		/// <summary>
		/// Reads from the values of current.
		/// </summary>
		public T Get<T>(String aKey)
		{
			Object vValue;
			// A missing key gives default(T). A stored value of another type throws
			// InvalidCastException: a Single stored by Write(key, float) read as Get<double> fails
			// the unboxing.
			return current.Values.TryGetValue(aKey, out vValue) ? (T)vValue : default(T);
		}

		public void Cache(String aKey, Object aValue)
		{
			cache[aKey] = aValue;
		}
		
		public override void NavigateBack()
		{
			// Needs a matching earlier NavigateTo; on an empty stack stack[0] throws
			// ArgumentOutOfRangeException.
			current = stack[0];
			stack.RemoveAt(0);
		}
		
		public override void NavigateTo(int aIndex)
		{
			stack.Insert(0, current);
			// ElementAt throws ArgumentOutOfRangeException when aIndex is not below ChildCount.
			current = current.Children.ElementAt(aIndex);
		}
	}
}
