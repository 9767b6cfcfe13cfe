using System.Collections.Generic;

namespace IxdeRia.Graphics.Paths {

	/// <summary>
	/// The area a shape encloses under the non-zero rule, which Add, Subtract, Intersect and XOr
	/// change in place. Its outline is read back with GetPathIterator or new EWPath(area).
	/// </summary>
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

		public override List<CurveSegment> Curves {
			get { return curves; }
		}

		public override PathIterator GetPathIterator() {
			return new AreaIterator(curves, null);
		}

		public void Add(ShapeArea rhs) {
			curves = new AddOp().Calculate(curves, rhs.curves);
		}

		public void Subtract(ShapeArea rhs) {
			curves = new SubOp().Calculate(curves, rhs.curves);
		}

		public void Intersect(ShapeArea rhs) {
			curves = new IntOp().Calculate(curves, rhs.curves);
		}

		public void XOr(ShapeArea rhs) {
			curves = new XorOp().Calculate(curves, rhs.curves);
		}

		/// <summary>
		/// The outline of the area the curves enclose under the non-zero rule, without
		/// self-crossings.
		/// </summary>
		private static List<CurveSegment> RemoveOverlaps(List<CurveSegment> aCurves) {
			return new NZWindOp().Calculate(aCurves, EmptyCurves);
		}

		/// <summary>
		/// Keeps the chains, each opened by a move, that come back to the row of their move; the
		/// step back along that row is horizontal and so is not among the curves.
		/// </summary>
		private static List<CurveSegment> RemoveOpenCurves(List<CurveSegment> aCurves) {
			List<CurveSegment> vResult = new List<CurveSegment>();
			int vStart = 0;
			for (int i = 1; i <= aCurves.Count; i++) {
				if (i == aCurves.Count || aCurves[i].getOrder() == 0) {
					CurveSegment vMove = aCurves[vStart], vLast = aCurves[i - 1];
					if (i - vStart > 1 && vLast.getY1() == vMove.getY0()) {
						vResult.AddRange(aCurves.GetRange(vStart, i - vStart));
					}
					vStart = i;
				}
			}
			return vResult;
		}
	}
}
