/*
 * Draws a line-end decoration of crow's feet followed by a circle, unfilled. With r the scaled
 * radius (5 by default), it calls CrowsFeet(2r, r) and then Circle(3r, r); at r = 5 those are
 * CrowsFeet(10, 5) and Circle(15, 5).
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Lines {

	public class CrowsFeetWithCircle : AbstractCompoundLineDecoration {
		private readonly float radius = 5f;
		
		public CrowsFeetWithCircle() {
		}
		
		public CrowsFeetWithCircle(float aRadius) {
			this.radius = aRadius;
		}
		
		public override bool Filled {
			get {
				return false;
			}
		}

		/// <summary>
		/// Crow's feet, then a circle of the radius beyond them.
		/// </summary>
		protected override void DrawDecoration(Frame aFrame) {
			// Scaling runs on each draw, so r follows Scaled's current result.
			float vRadius = Scaled(radius);
			aFrame.CrowsFeet(2 * vRadius, vRadius);
			aFrame.Circle(3 * vRadius, vRadius);
		}
	}
}
