/*
 * Unfilled decoration that draws one Bar and passes the scaled radius, 5 unless given, for both
 * arguments.
 */
using IxdeRia.Core;

namespace IxdeRia.Lines
{
	public class LineWithSingleLine : AbstractCompoundLineDecoration
	{
		private readonly float radius;

		public LineWithSingleLine() : this(5f)
		{
		}

		public LineWithSingleLine(float aRadius)
		{
			radius = aRadius;
		}

		public override bool Filled => false;

		protected override void DrawDecoration(Frame aFrame)
		{
			aFrame.Bar(Scaled(radius), Scaled(radius));
		}
	}
}
