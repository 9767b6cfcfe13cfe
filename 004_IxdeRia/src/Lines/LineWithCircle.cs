using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Lines {
	
	/// <summary>
	/// Filled decoration. Its radius is 5 unless a value is given to the constructor.
	/// </summary>
	public class LineWithCircle : AbstractCompoundLineDecoration {
		private readonly float radius = 5f;
		
		public LineWithCircle() {
		}
		
		public LineWithCircle(float aRadius) {
			this.radius = aRadius;
		}
		
		public override bool Filled {
			get {
				return true;
			}
		}

		/// <summary>
		/// A bar across the line, then a circle of the radius beyond it.
		/// </summary>
		protected override void DrawDecoration(Frame aFrame) {
			float vRadius = Scaled(radius);
			aFrame.Bar(vRadius, vRadius);
			aFrame.Circle(3 * vRadius, vRadius);
		}
	}
}
