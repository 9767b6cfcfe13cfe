/*
 * Base for handles placed by a Locator: the position is computed from the owner on every read, so
 * it follows the figure.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public abstract class LocatorHandle : Handle
	{

		private readonly Locator locator;

		protected LocatorHandle(Figure aOwner, Locator aLocator) : base(aOwner)
		{
			locator = aLocator;
		}

		public Locator Locator
		{
			get
			{
				return locator;
			}
		}

		public override EWImmutablePoint Location
		{
			get
			{
				return locator.Locate(Owner);
			}
		}
	}
}
