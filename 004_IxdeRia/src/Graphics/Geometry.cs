using System.Collections.Generic;

namespace IxdeRia.Graphics
{
    public sealed class Geometry
    {
        /// <summary>
        /// Float constant. RemoveDuplicates compares coordinates with == and does not use this
        /// tolerance, so near-equal points stay distinct.
        /// </summary>
        public const float Epsilon = 1.0E-10F;

        public Geometry()
        {
        }

        /// <summary>
        /// Maps the point in place, per axis, through (value - offset) * factor + origin. Example:
        /// xOffset 10, xFactor 2, xOrigin 5 turns X = 20 into (20 - 10) * 2 + 5 = 25.
        /// </summary>
        public static void TranslatePoint(EWPoint aPoint, TranslationData aData)
        {
            float x = (aPoint.x - aData.xOffset) * aData.xFactor + aData.xOrigin;
            float y = (aPoint.y - aData.yOffset) * aData.yFactor + aData.yOrigin;
            aPoint.x = x;
            aPoint.y = y;
        }

        /// <summary>
        /// Merges points with exactly equal coordinates, rewriting indices in both segment lists
        /// from the removed slot to the kept one and moving the later ones down a slot.
        /// </summary>
        private static void RemoveDuplicates(List<EWPoint> vDiscoveredPoints, List<int> vDiscoveredSegments1,
                                             List<int> vDiscoveredSegments2)
        {
            //to remove it do the following for each point: (N^3)
            for (int i = 0; i < vDiscoveredPoints.Count; i++)
            {
                var point = vDiscoveredPoints[i];
                for (int j = 0; j < vDiscoveredPoints.Count; j++)
                    if (j != i)
                    {
                        EWPoint equalPoint = vDiscoveredPoints[j];
                        if (point.x == equalPoint.x && point.y == equalPoint.y)
                        {
                            //remove all occurrences of j and replace them with i
                            for (int k = 0; k < vDiscoveredSegments1.Count; k++)
                                if (vDiscoveredSegments1[k] == j)
                                    vDiscoveredSegments1[k] = i;
                                else if (vDiscoveredSegments1[k] > j)
                                    vDiscoveredSegments1[k]--;
                            for (int k = 0; k < vDiscoveredSegments2.Count; k++)
                                if (vDiscoveredSegments2[k] == j)
                                    vDiscoveredSegments2[k] = i;
                                else if (vDiscoveredSegments2[k] > j)
                                    vDiscoveredSegments2[k]--;
                            vDiscoveredPoints.RemoveAt(j);
                            // The list has shrunk, so the current loop indices are stale; the
                            // rescan starts again at 0, and recursion depth equals the number of
                            // points removed.
                            RemoveDuplicates(vDiscoveredPoints, vDiscoveredSegments1, vDiscoveredSegments2);
                            return;
                        }
                    }
            }
        }
    }
}
