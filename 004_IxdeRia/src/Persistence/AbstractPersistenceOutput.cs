/*
 * Base for writers that expose what they have built through Output.
 */
namespace IxdeRia.Persistence
{
	public abstract class AbstractPersistenceOutput
	{
		public abstract object Output { get; }
	}
}
