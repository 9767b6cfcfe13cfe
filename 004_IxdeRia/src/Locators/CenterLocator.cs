/*
 * A stateless locator that returns the owner's own Center; INSTANCE can be shared.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Locators
{
	public class CenterLocator : Locator
	{
		public static readonly CenterLocator INSTANCE = new CenterLocator();

		public EWImmutablePoint Locate(Figure aOwner)
		{
			return aOwner.Center;
		}
	}
}
