using System.Collections.Generic;
using IxdeRia.Graphics.Paths.Intersections;

namespace IxdeRia.Graphics.Paths {

	public class ShapeArea : Shape {
		private static readonly List<CurveSegment> EmptyCurves = new List<CurveSegment>();
		private List<CurveSegment> curves;

		/// <summary>
		/// Overlaps are removed first and open curves are then dropped, so only closed curves
		/// remain for the area operations.
		/// </summary>
		public ShapeArea(Shape s) {
            this.curves = RemoveOpenCurves(RemoveOverlaps(s.Curves));
        }
		
		public void Add(ShapeArea rhs) {
		}

		public void Subtract(ShapeArea rhs) {
		}

		public void Intersect(ShapeArea rhs) {
		}

		public void XOr(ShapeArea rhs) {
		}
	}
}
