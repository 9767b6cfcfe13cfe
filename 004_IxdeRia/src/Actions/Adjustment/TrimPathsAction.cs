/*
 * Trims selected lines and path lines where they cross. Each pair of unlocked figures goes to
 * Trim, which picks a handler by the two figures' kinds. The handlers flatten paths into point
 * lists with Points, find the first crossing with Intersection, and cut each trimmed figure there,
 * keeping the longer piece as measured by Length. Pairs run in selection order, so a figure cut by
 * one pair is seen cut by the later pairs.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	public class TrimPathsAction : UndoAwareSelectionAction
	{
		public TrimPathsAction()
		{
		}

		/// <summary>
		/// Each pair of lines or paths is trimmed at the first point where they cross, each keeping
		/// its longer part. A line or path crossing another figure's outline is trimmed alone.
		/// Curves count as the straight segments between their end points; locked figures are left
		/// as they are.
		/// </summary>
		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
			// Locked figures are dropped before pairing, so they neither get trimmed nor trim
			// others.
			List<Figure> vFigures = aSelectedFigures.Where(_ => !_.LockedInDrawing).ToList();
			// Each unordered pair is visited once: figures A, B and C give AB, AC and BC.
			for (int i = 0; i < vFigures.Count; i++)
			{
				for (int j = i + 1; j < vFigures.Count; j++)
				{
					Trim(vFigures[i], vFigures[j]);
				}
			}
		}

		private void Trim(Figure aFigure1, Figure aFigure2)
		{
			StandardLineFigure vLine1 = aFigure1 as StandardLineFigure, vLine2 = aFigure2 as StandardLineFigure;
			PathLineFigure vPath1 = aFigure1 as PathLineFigure, vPath2 = aFigure2 as PathLineFigure;
			// The branches are tried in order, so a line or path line meets another figure's
			// outline only when that figure is neither kind; if neither figure is a line or path
			// line, nothing happens.
			if (vLine1 != null && vLine2 != null)
			{
				HandleTwoLines(vLine1, vLine2);
			}
			else if (vLine1 != null && vPath2 != null)
			{
				HandleLineAndPath(vLine1, vPath2);
			}
			else if (vPath1 != null && vLine2 != null)
			{
				HandleLineAndPath(vLine2, vPath1);
			}
			else if (vPath1 != null && vPath2 != null)
			{
				HandleTwoPaths(vPath1, vPath2);
			}
			else if ((vLine1 ?? vLine2) != null && PathFigures.PathOf(vLine1 == null ? aFigure1 : aFigure2) != null)
			{
				// Only the line is cut, against the other figure's outline; a figure without an
				// outline leaves the pair untouched.
				HandleLineAndPath(vLine1 ?? vLine2, PathFigures.PathOf(vLine1 == null ? aFigure1 : aFigure2));
			}
			else if ((vPath1 ?? vPath2) != null && PathFigures.PathOf(vPath1 == null ? aFigure1 : aFigure2) != null)
			{
				// Only the path line is cut, against the other figure's outline.
				HandleTwoPaths(vPath1 ?? vPath2, PathFigures.PathOf(vPath1 == null ? aFigure1 : aFigure2));
			}
		}

		private void HandleTwoLines(StandardLineFigure aFigure1, StandardLineFigure aFigure2)
		{
			HandleTwoLines(aFigure1, aFigure2, false);
		}

		private void HandleTwoLines(StandardLineFigure aFigure1, StandardLineFigure aFigure2, bool aTrimFirstOnly)
		{
			EWPoint vIntersection = Intersection(aFigure1.Point1, aFigure1.Point2, aFigure2.Point1, aFigure2.Point2);
			if (vIntersection != null)
			{
				TrimLineFigure(aFigure1, vIntersection);
				if (!aTrimFirstOnly)
				{
					TrimLineFigure(aFigure2, vIntersection);
				}
			}
		}

		private void TrimLineFigure(StandardLineFigure aFigure, EWPoint vIntersection)
		{
			EWImmutablePoint vStart = aFigure.Point1, vEnd = aFigure.Point2;
			// Keeps the longer part: start (0,0), end (10,0) and a crossing at (3,0) give 3 < 7,
			// so (3,0)-(10,0) remains. On a tie the start side is kept.
			bool vKeepStart = vStart.GetDistanceTo(vIntersection) >= vIntersection.GetDistanceTo(vEnd);
			EWImmutablePoint vNewStart = vKeepStart ? vStart : vIntersection, vNewEnd = vKeepStart ? vIntersection : vEnd;
			aFigure.SetPoints(vNewStart.x, vNewStart.y, vNewEnd.x, vNewEnd.y);
			AddUndoRedo(() => aFigure.SetPoints(vStart.x, vStart.y, vEnd.x, vEnd.y), () => aFigure.SetPoints(vNewStart.x, vNewStart.y, vNewEnd.x, vNewEnd.y));
		}

		private void HandleLineAndPath(StandardLineFigure aFigure1, PathLineFigure aFigure2)
		{
			HandleLineAndPath(aFigure1, aFigure2, false);
		}

		private void HandleLineAndPath(StandardLineFigure aFigure1, PathLineFigure aFigure2, bool aPathOnly)
		{
			// Stops at the first segment the line crosses, so at most one cut is made per pair.
			List<EWPoint> vPoints = Points(aFigure2.Path);
			for (int i = 0; i < vPoints.Count - 1; i++)
			{
				EWPoint vIntersection = Intersection(aFigure1.Point1, aFigure1.Point2, vPoints[i], vPoints[i + 1]);
				if (vIntersection != null)
				{
					if (!aPathOnly)
					{
						TrimLineFigure(aFigure1, vIntersection);
					}
					TrimPathFigure(aFigure2, vIntersection, i);
					return;
				}
			}
		}

		private void HandleLineAndPath(StandardLineFigure aFigure1, EWPath aPath)
		{
			List<EWPoint> vPoints = Points(aPath);
			for (int i = 0; i < vPoints.Count - 1; i++)
			{
				EWPoint vIntersection = Intersection(aFigure1.Point1, aFigure1.Point2, vPoints[i], vPoints[i + 1]);
				if (vIntersection != null)
				{
					TrimLineFigure(aFigure1, vIntersection);
					return;
				}
			}
		}

		private void TrimPathFigure(PathLineFigure aFigure, EWPoint vIntersection, int vSegment)
		{
			List<EWPoint> vPoints = Points(aFigure.Path);
			// Splits at segment vSegment: points P0 to P3 cut in segment 1 give P0, P1, X before
			// and X, P2, P3 after. The before part wins a tie.
			List<EWPoint> vBefore = vPoints.Take(vSegment + 1).Concat(new[] { vIntersection }).ToList();
			List<EWPoint> vAfter = new[] { vIntersection }.Concat(vPoints.Skip(vSegment + 1)).ToList();
			List<EWPoint> vKept = Length(vBefore) >= Length(vAfter) ? vBefore : vAfter;
			// The new path is one subpath of straight segments through the kept points, with no
			// close.
			EWPath vPath = new EWPath();
			vPath.MoveTo(vKept[0].x, vKept[0].y);
			vKept.Skip(1).ToList().ForEach(_ => vPath.LineTo(_.x, _.y));
			RegisterUndos(aFigure);
			aFigure.SetPath(vPath, false);
		}

		private void HandleTwoPaths(PathLineFigure aFigure1, PathLineFigure aFigure2)
		{
			List<EWPoint> vPoints1 = Points(aFigure1.Path), vPoints2 = Points(aFigure2.Path);
			// Each segment of the first path is tested against every segment of the second; the
			// first crossing cuts both and ends the search.
			for (int i = 0; i < vPoints1.Count - 1; i++)
			{
				for (int j = 0; j < vPoints2.Count - 1; j++)
				{
					EWPoint vIntersection = Intersection(vPoints1[i], vPoints1[i + 1], vPoints2[j], vPoints2[j + 1]);
					if (vIntersection != null)
					{
						TrimPathFigure(aFigure1, vIntersection, i);
						TrimPathFigure(aFigure2, vIntersection, j);
						return;
					}
				}
			}
		}

		private void HandleTwoPaths(PathLineFigure aFigure1, EWPath aPath)
		{
			List<EWPoint> vPoints1 = Points(aFigure1.Path), vPoints2 = Points(aPath);
			for (int i = 0; i < vPoints1.Count - 1; i++)
			{
				for (int j = 0; j < vPoints2.Count - 1; j++)
				{
					EWPoint vIntersection = Intersection(vPoints1[i], vPoints1[i + 1], vPoints2[j], vPoints2[j + 1]);
					if (vIntersection != null)
					{
						TrimPathFigure(aFigure1, vIntersection, i);
						return;
					}
				}
			}
		}

		/// <summary>
		/// The end points of the segments of the path, in order; a close adds the start again.
		/// </summary>
		private static List<EWPoint> Points(EWPath aPath)
		{
			List<EWPoint> vPoints = new List<EWPoint>();
			float[] vCoords = new float[6];
			for (PathIterator vIterator = aPath.GetPathIterator(); !vIterator.IsDone; vIterator.Next())
			{
				int vType = vIterator.GetCurrentSegment(vCoords);
				// The segment's end point is its last coordinate pair: index 4 for a cubic, 2 for
				// a quadratic, 0 for a move or line.
				int vEnd = vType == PathIterator.SEG_CUBICTO ? 4 : vType == PathIterator.SEG_QUADTO ? 2 : 0;
				// A close repeats the first point in the list, so a closed square gives five
				// points and four segments.
				vPoints.Add(vType == PathIterator.SEG_CLOSE ? vPoints[0] : new EWPoint(vCoords[vEnd], vCoords[vEnd + 1]));
			}
			return vPoints;
		}

		private static float Length(List<EWPoint> aPoints)
		{
			float vLength = 0;
			for (int i = 0; i < aPoints.Count - 1; i++)
			{
				vLength += aPoints[i].GetDistanceTo(aPoints[i + 1]);
			}
			return vLength;
		}

		/// <summary>
		/// Where the segments a1-a2 and b1-b2 cross, or null.
		/// </summary>
		private static EWPoint Intersection(EWImmutablePoint a1, EWImmutablePoint a2, EWImmutablePoint b1, EWImmutablePoint b2)
		{
			// Solves a1 + t(a2 - a1) = b1 + u(b2 - b1) by cross products; the denominator is 0
			// when the segments are parallel or either has zero length, and then null is returned.
			float vDx1 = a2.x - a1.x, vDy1 = a2.y - a1.y, vDx2 = b2.x - b1.x, vDy2 = b2.y - b1.y;
			float vDenominator = vDx1 * vDy2 - vDy1 * vDx2;
			if (vDenominator == 0)
			{
				return null;
			}
			float t = ((b1.x - a1.x) * vDy2 - (b1.y - a1.y) * vDx2) / vDenominator;
			float u = ((b1.x - a1.x) * vDy1 - (b1.y - a1.y) * vDx1) / vDenominator;
			// Both t and u must lie in [0, 1], end points included. For a1 (0,0), a2 (10,0), b1
			// (5,-5) and b2 (5,5), the denominator is 100 and t = u = 0.5, which gives (5,0).
			return t < 0 || t > 1 || u < 0 || u > 1 ? null : new EWPoint(a1.x + t * vDx1, a1.y + t * vDy1);
		}
	}
}
