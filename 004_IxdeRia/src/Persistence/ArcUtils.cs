/*
 * Declares an SVG-style arc extension on EWPath and a drawArc helper; both bodies are empty, so
 * calls leave the path unchanged.
 */
using IxdeRia.Geom;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	public static class ArcUtils
	{
		public static void SVGArcTo(this EWPath aTarget, float rx, float ry, float angle, bool largeArcFlag, bool sweepFlag, float x, float y, float LastPointX, float LastPointY)
		{
		}
		
		public static void drawArc(float x, float y, float startAngle, float arc, float radius, float yRadius, float xAxisRotation, EWPath aPath)
		{
		}
	}
}
