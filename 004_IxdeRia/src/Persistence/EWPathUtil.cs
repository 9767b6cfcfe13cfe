/*
 * Holds one private point writer with an empty body.
 */
using System.IO;

namespace IxdeRia.Persistence
{
	public static class EWPathUtil
	{
		private static void WritePoint(StringWriter aWriter, Graphics.EWImmutablePoint aPoint, Core.UnitOfMeasure aUnits)
		{
		}
	}
}
