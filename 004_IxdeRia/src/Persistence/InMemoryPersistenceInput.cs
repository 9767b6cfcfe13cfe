using System;
using System.Collections.Generic;

namespace IxdeRia.Persistence
{
	public class InMemoryPersistenceInput : AbstractPersistenceInput, Core.PersistenceInput
	{
		/// <summary>
		/// Public cache, filled through Cache(), for objects looked up by key while reading.
		/// </summary>
		public Dictionary<String, Object> cache = new Dictionary<String, Object>();
		
		private readonly List<InMemoryRepresentation> stack = new List<InMemoryRepresentation>();
		private InMemoryRepresentation current;
		
		public InMemoryPersistenceInput(InMemoryRepresentation aData)
		{
		}
		
		/// <summary>
		/// Reads through current, so it throws NullReferenceException while current is null.
		/// </summary>
		public override int ChildCount => this.current.ChildCount;

		/// <summary>
		/// Also dereferences current, so it has the same null rule as ChildCount.
		/// </summary>
		public override string CurrentId => current.Id;

		public void Cache(String aKey, Object aValue)
		{
		}
		
		public override void NavigateBack()
		{
		}
		
		public override void NavigateTo(int aIndex)
		{
		}
	}
}
