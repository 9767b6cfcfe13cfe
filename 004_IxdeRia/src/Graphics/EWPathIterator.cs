/*
 * Walks an EWPath one segment at a time for PathIterator users, always reporting the non-zero
 * winding rule. index counts segments and point marks where the current segment's points begin,
 * and Next advances both. GetCurrentSegment copies that segment's points into coords as x,y pairs
 * and returns its type.
 */
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Graphics
{
    public class EWPathIterator : PathIterator
    {
        private readonly EWPath path;
        private int index;
        /// <summary>
        /// Index in the path's points of the first point of the current segment.
        /// </summary>
        private int point;

        public EWPathIterator(EWPath aPath)
        {
            path = aPath;
        }

        public override int WindingRule { get { return WIND_NON_ZERO; } }

        public override bool IsDone { get { return index >= path.SegmentCount; } }

        public override void Next()
        {
            // This must run before index++ so that it counts the points of the segment being left.
            point += EWPath.PointCount(path.SegmentType(index));
            index++;
        }

        public override int GetCurrentSegment(float[] coords)
        {
            int vType = path.SegmentType(index);
            for (int i = 0; i < EWPath.PointCount(vType); i++)
            {
                coords[2 * i] = path.GetPointAt(point + i).x;
                coords[2 * i + 1] = path.GetPointAt(point + i).y;
            }
            return vType;
        }

        public override int GetCurrentSegment(double[] coords)
        {
            // A fixed buffer of six floats holds at most three points; all six go into coords, so
            // slots past the segment's points get 0.
            float[] vCoords = new float[6];
            int vType = GetCurrentSegment(vCoords);
            for (int i = 0; i < 6; i++)
            {
                coords[i] = vCoords[i];
            }
            return vType;
        }
    }
}
