using System.Collections.Generic;
using System.Linq;

namespace IxdeRia.Graphics.Paths
{
    public class AreaIterator : PathIterator
    {
        private readonly List<CurveSegment> curves;
        private readonly EWAffineTransformDouble transform;
        private CurveSegment currentCurve;
        private int index;
        private CurveSegment previousCurve;

        /// <summary>
        /// The passed list is only read: this.curves is replaced by a new list before the loop
        /// fills it.
        /// </summary>
        public AreaIterator(List<CurveSegment> curves, EWAffineTransform at)
        {
            this.curves = curves;
            transform = new EWAffineTransformDouble(at);

            // Six slots hold three coordinate pairs, the most any segment reports.
            double[] tmp = new double[6];

            this.curves = new List<CurveSegment>();
            double mx = 0;
            double my = 0;
            double lx = 0;
            double ly = 0;
            for (int i = 0; i < curves.Count; i++)
            {
                switch (curves[i].GetSegment(tmp))
                {
                    case PathIterator.SEG_MOVETO:
                        // A move sets both the subpath start (mx, my) and the current point (lx,
                        // ly).
                        mx = lx = tmp[0];
                        my = ly = tmp[1];
                        break;
                    case PathIterator.SEG_LINETO:
                        // Arguments are evaluated left to right, so the old lx, ly go in as the
                        // start before being replaced by the end point.
                        CurveSegment.InsertLine(this.curves, lx, ly, lx = tmp[0], ly = tmp[1]);
                        break;
                    case PathIterator.SEG_QUADTO:
                    {
                        double[] tmp1 = tmp.Skip(2).ToArray();
                        CurveSegment.InsertQuad(this.curves, lx, ly, tmp1);
                        lx = tmp[2];
                        ly = tmp[3];
                    }
                        break;
                    case PathIterator.SEG_CUBICTO:
                    {
                        double[] tmp1 = tmp.Skip(2).ToArray();
                        CurveSegment.InsertCubic(this.curves, lx, ly, tmp1);
                        lx = tmp[4];
                        ly = tmp[5];
                    }
                        break;
                    case PathIterator.SEG_CLOSE:
                        // Close adds a line back to the subpath start only when the current point
                        // lies elsewhere, so no zero-length line is created.
                        if (lx != mx || ly != my)
                        {
                            CurveSegment.InsertLine(this.curves, lx, ly, mx, my);
                        }
                        break;
                }
            }
            if (this.curves.Count == 0)
            {
                this.previousCurve = null;
                this.currentCurve = null;
                this.index = 5;
            }
            else
            {
                previousCurve = this.curves[0];
                currentCurve = this.curves[0];
                this.index = 0;
            }
        }

        /// <summary>
        /// Appends the current curve and its predecessor (or itself at index 0) to the end, then
        /// overwrites the current slot with the next curve. index + 1 must lie within the list,
        /// which grows by two per call.
        /// </summary>
        public override void Next()
        {
            int index = this.index;
            curves.Add(curves[index]);
            if (index == 0)
            {
                curves.Add(curves[index]);
            }
            else
            {
                curves.Add(curves[index - 1]);
            }
            curves[index] = curves[index + 1];
            this.index = index + 1;
        }
    }
}
