/*
 * Parses an SVG transform list into affine matrices, one for each function in written order, and
 * combines a list of matrices into one. Unknown function names and functions without numbers are
 * skipped, so a partly invalid list still yields its valid parts.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG
{
    public static class TransformBuilder
    {
        /// <summary>
        /// A name followed by its arguments in parentheses; anything between functions, such as
        /// commas, is ignored.
        /// </summary>
        private static readonly Regex FUNCTION = new Regex(@"([A-Za-z]+)\s*\(([^)]*)\)");

        public static void CreateTransforms(String aTransformString, List<EWAffineTransform> aMatrices)
        {
            foreach (Match vMatch in FUNCTION.Matches(aTransformString ?? String.Empty))
            {
                List<float> vValues = AbstractElementHandler.ParseNumbers(vMatch.Groups[2].Value);
                if (vValues.Count == 0)
                {
                    continue;
                }
                float vFirst = vValues[0];
                // A missing second value defaults to 0, so translate(5) moves only along x.
                float vSecond = vValues.Count > 1 ? vValues[1] : 0;
                double vRadians = vFirst * Math.PI / 180;
                switch (vMatch.Groups[1].Value)
                {
                    case "matrix":
                        // A matrix with any count other than six numbers is skipped.
                        if (vValues.Count == 6)
                        {
                            aMatrices.Add(new EWAffineTransform(vValues[0], vValues[1], vValues[2], vValues[3], vValues[4], vValues[5]));
                        }
                        break;
                    case "translate":
                        aMatrices.Add(new EWAffineTransform(1, 0, 0, 1, vFirst, vSecond));
                        break;
                    case "scale":
                        // scale(2) scales both axes by 2; scale(2, 3) scales x by 2 and y by 3.
                        aMatrices.Add(new EWAffineTransform(vFirst, 0, 0, vValues.Count > 1 ? vSecond : vFirst, 0, 0));
                        break;
                    case "rotate":
                        // rotate(a, cx, cy) turns about (cx, cy): translate(cx, cy) rotate(a) translate(-cx, -cy).
                        float vCos = (float)Math.Cos(vRadians);
                        float vSin = (float)Math.Sin(vRadians);
                        // A centre needs both cx and cy, so rotate(a, cx) turns about the origin.
                        float vCx = vValues.Count > 2 ? vValues[1] : 0;
                        float vCy = vValues.Count > 2 ? vValues[2] : 0;
                        // Example: rotate(90, 10, 0) gives cos ≈ 0, sin 1 and offsets (10, −10),
                        // which map (10, 0) back onto itself.
                        aMatrices.Add(new EWAffineTransform(vCos, vSin, -vSin, vCos, vCx - vCos * vCx + vSin * vCy, vCy - vSin * vCx - vCos * vCy));
                        break;
                    case "skewX":
                        // skewX(a) shifts x by tan(a) for each unit of y, so 45 gives a shift of
                        // about 1.
                        aMatrices.Add(new EWAffineTransform(1, 0, (float)Math.Tan(vRadians), 1, 0, 0));
                        break;
                    case "skewY":
                        aMatrices.Add(new EWAffineTransform(1, (float)Math.Tan(vRadians), 0, 1, 0, 0));
                        break;
                }
            }
        }

        /// <summary>
        /// The matrices as one: the last in the list is applied to a point first.
        /// </summary>
        public static EWAffineTransform Combine(List<EWAffineTransform> aMatrices)
        {
            EWAffineTransform vResult = new EWAffineTransform();
            foreach (EWAffineTransform vMatrix in aMatrices)
            {
                vResult.concatenate(vMatrix);
            }
            return vResult;
        }
    }
}
