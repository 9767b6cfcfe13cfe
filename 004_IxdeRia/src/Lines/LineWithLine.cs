/*
 * Draws a line-end decoration of two bars, unfilled. With r the scaled radius (5 by default), it
 * calls Bar(r, r) and Bar(2r, r); at r = 5 those are Bar(5, 5) and Bar(10, 5).
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Lines {

	public class LineWithLine : AbstractCompoundLineDecoration {
		private readonly float radius = 5f;
		
		public LineWithLine() {
		}

		public LineWithLine(float aRadius) {
			this.radius = aRadius;
		}
		
		public override bool Filled {
			get {
				return false;
			}
		}

		/// <summary>
		/// Two bars across the line, a radius apart.
		/// </summary>
		protected override void DrawDecoration(Frame aFrame) {
			// The radius is scaled on each draw, so both bars follow the current scale.
			float vRadius = Scaled(radius);
			aFrame.Bar(vRadius, vRadius);
			aFrame.Bar(2 * vRadius, vRadius);
		}
	}
}
