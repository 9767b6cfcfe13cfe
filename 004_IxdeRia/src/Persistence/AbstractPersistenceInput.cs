/*
 * Base for readers of a stored tree: NavigateTo steps into a child, NavigateBack returns.
 */
using System;

namespace IxdeRia.Persistence
{
	public abstract class AbstractPersistenceInput
	{
		public abstract String CurrentId { get; }
		public abstract int ChildCount { get; }
		
		public abstract bool IsParent();
		public abstract void NavigateTo(int aIndex);
		public abstract void NavigateBack();
	}
}
