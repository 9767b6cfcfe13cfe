using System;

namespace IxdeRia.Graphics.Paths
{
    public static class EquationSolver
    {
        /// <summary>
        /// The parameters strictly between 0 and aMaxT at which the cubic Bezier with control
        /// values p0 to p3 turns, that is where its derivative is zero, written to aRoots in
        /// ascending order. Returns how many there are (0, 1 or 2).
        /// </summary>
        public static int solveCubic(double p0, double p1, double p2, double p3, double[] aRoots, double aMaxT)
        {
            // The derivative divided by 3 is a t^2 + b t + c.
            double a = p3 - 3 * p2 + 3 * p1 - p0;
            double b = 2 * (p2 - 2 * p1 + p0);
            double c = p1 - p0;
            double[] vAll = new double[2];
            int vCount = 0;
            if (Math.Abs(a) < 1e-12 * (Math.Abs(b) + Math.Abs(c) + 1e-300))
            {
                if (b != 0)
                {
                    vAll[vCount++] = -c / b;
                }
            }
            else
            {
                double vDiscriminant = b * b - 4 * a * c;
                if (vDiscriminant >= 0)
                {
                    double vRoot = Math.Sqrt(vDiscriminant);
                    // This form avoids cancelling two nearly equal numbers.
                    double q = -0.5 * (b + (b < 0 ? -vRoot : vRoot));
                    vAll[vCount++] = q / a;
                    if (q != 0)
                    {
                        vAll[vCount++] = c / q;
                    }
                }
            }
            const double vEpsilon = 1e-9;
            int vResult = 0;
            Array.Sort(vAll, 0, vCount);
            for (int i = 0; i < vCount; i++)
            {
                if (vAll[i] > vEpsilon && vAll[i] < aMaxT - vEpsilon && (vResult == 0 || vAll[i] != aRoots[vResult - 1]))
                {
                    aRoots[vResult++] = vAll[i];
                }
            }
            return vResult;
        }
    }
}
