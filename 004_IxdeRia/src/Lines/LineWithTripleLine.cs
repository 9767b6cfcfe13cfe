/*
 * Unfilled decoration that draws three bars. The radius, 5 unless given, is scaled once and
 * reused: a scaled radius of 4 gives the bars first arguments of 4, 8 and 12.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Lines
{
	public class LineWithTripleLine : AbstractCompoundLineDecoration
	{
		private readonly float radius;

		public LineWithTripleLine() : this(5f)
		{
		}

		public LineWithTripleLine(float aRadius)
		{
			radius = aRadius;
		}

		public override bool Filled => false;

		/// <summary>
		/// Three bars across the line, a radius apart.
		/// </summary>
		protected override void DrawDecoration(Frame aFrame)
		{
			float vRadius = Scaled(radius);
			aFrame.Bar(vRadius, vRadius);
			aFrame.Bar(2 * vRadius, vRadius);
			aFrame.Bar(3 * vRadius, vRadius);
		}
	}
}
