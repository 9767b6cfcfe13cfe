/*
 * A node of a stored figure tree: an id naming the element, a value dictionary keyed by attribute
 * name, and an ordered list of child nodes. Children are appended through AddChild.
 */
using System.Collections.Generic;
using System;

namespace IxdeRia.Persistence
{
	public class InMemoryRepresentation
	{
		private readonly Boolean composite;
		private readonly String id;
		private List<InMemoryRepresentation> children;
		private Dictionary<String, Object> values;
		
		public InMemoryRepresentation(String aId, Boolean aComposite)
		{
			id = aId;
			composite = aComposite;
			values = new Dictionary<String, Object>();
			children = new List<InMemoryRepresentation>();
		}
		
		public String Id => this.id;

		public Dictionary<String, Object> Values => this.values;

		/// <summary>
		/// Set-only: writing a key already present replaces its value.
		/// </summary>
		public Object this[String aKey]
		{
			set
			{
				values[aKey] = value;
			}
		}
		
		public int ChildCount => children.Count;
		
		/// <summary>
		/// Yields lazily from the live list, so adding a child while iterating throws
		/// InvalidOperationException.
		/// </summary>
		public IEnumerable<InMemoryRepresentation> Children
		{
			get
			{
				foreach (InMemoryRepresentation child in this.children)
				{
					yield return child;
				}
			}
		}
		
		public void AddChild(InMemoryRepresentation aChild)
		{
			children.Add(aChild);
		}
	}
}
