/*
 * Parses the d attribute of a path into an EWPath and passes it to the shared figure builder,
 * which maps it through the transforms; data that yields no points gives no figure. The parser
 * walks the string with one index: Skip passes separators, and Number and Flag each read a token
 * there and advance the index. The main loop keeps the current point, the subpath start and the
 * last control point across commands. Errors are signalled by FormatException, which ends parsing
 * with what has been built so far.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    public class PathHandler : AbstractShapeElementHandler
    {
        /// <summary>
        /// \G anchors the match at the start position given to Match, so a number must begin
        /// exactly where the parser stands instead of further on.
        /// </summary>
        private static readonly Regex NUMBER = new Regex(@"\G[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");

        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            EWPath vPath = CreatePath(aElement.GetAttribute("d"));
            return vPath.Count() == 0 ? null : CreatePathFigure(vPath, aContext);
        }

        /// <summary>
        /// Every command of SVG path data, absolute (upper case) and relative (lower case).
        /// Quadratic curves become cubic ones and arcs go through ArcUtils. As SVG asks, the path
        /// is kept up to the first error in the data.
        /// </summary>
        private static EWPath CreatePath(String aData)
        {
            EWPath vPath = new EWPath();
            int vIndex = 0;
            // A space matches no case, so data that opens with a number instead of a command stops
            // at once.
            char vCommand = ' ';
            char vPrevious = ' ';
            float vX = 0, vY = 0, vStartX = 0, vStartY = 0, vControlX = 0, vControlY = 0;
            try
            {
                while (Skip(aData, ref vIndex) < aData.Length)
                {
                    char vChar = aData[vIndex];
                    // Without a letter, the previous command repeats with the next numbers, as in
                    // L 1 2 3 4, which draws two lines.
                    if (Char.IsLetter(vChar))
                    {
                        vCommand = vChar;
                        vIndex++;
                    }
                    // Lower-case commands add the current point. Example: at (10, 10), l 5 0 ends
                    // at (15, 10).
                    float vOx = Char.IsLower(vCommand) ? vX : 0;
                    float vOy = Char.IsLower(vCommand) ? vY : 0;
                    char vKind = Char.ToUpperInvariant(vCommand);
                    // The reflected control point of S and T: the previous curve's last one, or the
                    // current point when the previous segment was no curve of the same kind.
                    bool vSmooth = (vKind == 'S' && (vPrevious == 'C' || vPrevious == 'S')) || (vKind == 'T' && (vPrevious == 'Q' || vPrevious == 'T'));
                    // Example: a C that ended at (10, 10) with its second control at (8, 6) gives
                    // a following S its first control at (12, 14).
                    float vReflectedX = vSmooth ? 2 * vX - vControlX : vX;
                    float vReflectedY = vSmooth ? 2 * vY - vControlY : vY;
                    float vX1, vY1, vX2, vY2;
                    switch (vKind)
                    {
                        case 'M':
                            // Also records the subpath start that Z returns to.
                            vX = vStartX = vOx + Number(aData, ref vIndex);
                            vY = vStartY = vOy + Number(aData, ref vIndex);
                            vPath.MoveTo(vX, vY);
                            // Further pairs after a move are lines.
                            vCommand = vCommand == 'm' ? 'l' : 'L';
                            break;
                        case 'L':
                            vX = vOx + Number(aData, ref vIndex);
                            vY = vOy + Number(aData, ref vIndex);
                            vPath.LineTo(vX, vY);
                            break;
                        case 'H':
                            vX = vOx + Number(aData, ref vIndex);
                            vPath.LineTo(vX, vY);
                            break;
                        case 'V':
                            vY = vOy + Number(aData, ref vIndex);
                            vPath.LineTo(vX, vY);
                            break;
                        case 'C':
                        case 'S':
                            // S takes the reflected point as its first control and reads only four
                            // numbers.
                            vX1 = vKind == 'C' ? vOx + Number(aData, ref vIndex) : vReflectedX;
                            vY1 = vKind == 'C' ? vOy + Number(aData, ref vIndex) : vReflectedY;
                            vControlX = vOx + Number(aData, ref vIndex);
                            vControlY = vOy + Number(aData, ref vIndex);
                            vX = vOx + Number(aData, ref vIndex);
                            vY = vOy + Number(aData, ref vIndex);
                            vPath.CurveTo(vX1, vY1, vControlX, vControlY, vX, vY);
                            break;
                        case 'Q':
                        case 'T':
                            vControlX = vKind == 'Q' ? vOx + Number(aData, ref vIndex) : vReflectedX;
                            vControlY = vKind == 'Q' ? vOy + Number(aData, ref vIndex) : vReflectedY;
                            // The cubic controls lie two thirds of the way from each end to the
                            // quadratic control. Example: from (0, 0) via (3, 3) to (6, 0) they
                            // are (2, 2) and (4, 2).
                            vX1 = vX + 2f / 3f * (vControlX - vX);
                            vY1 = vY + 2f / 3f * (vControlY - vY);
                            vX = vOx + Number(aData, ref vIndex);
                            vY = vOy + Number(aData, ref vIndex);
                            vX2 = vX + 2f / 3f * (vControlX - vX);
                            vY2 = vY + 2f / 3f * (vControlY - vY);
                            vPath.CurveTo(vX1, vY1, vX2, vY2, vX, vY);
                            break;
                        case 'A':
                            // The radii and the rotation are never offset, even for a; only the
                            // end point is relative.
                            float vRx = Number(aData, ref vIndex);
                            float vRy = Number(aData, ref vIndex);
                            float vAngle = Number(aData, ref vIndex);
                            bool vLargeArc = Flag(aData, ref vIndex);
                            bool vSweep = Flag(aData, ref vIndex);
                            vX1 = vX;
                            vY1 = vY;
                            vX = vOx + Number(aData, ref vIndex);
                            vY = vOy + Number(aData, ref vIndex);
                            // SVGArcTo adds nothing when the ends coincide and adds a straight
                            // line when a radius is 0.
                            vPath.SVGArcTo(vRx, vRy, vAngle, vLargeArc, vSweep, vX, vY, vX1, vY1);
                            break;
                        case 'Z':
                            vPath.Close();
                            // The current point returns to the subpath start, so relative commands
                            // after Z count from there.
                            vX = vStartX;
                            vY = vStartY;
                            // Close takes no numbers: what follows must be a command.
                            vCommand = ' ';
                            break;
                        default:
                            // Also reached for numbers after Z or before any command; the catch
                            // below keeps what has been parsed so far.
                            throw new FormatException("Unknown path command " + vCommand);
                    }
                    vPrevious = vKind;
                }
            }
            catch (FormatException)
            {
            }
            return vPath;
        }

        private static int Skip(String aData, ref int aIndex)
        {
            // Commas count as white space, so 10,20 and 10 20 read alike.
            while (aIndex < aData.Length && (Char.IsWhiteSpace(aData[aIndex]) || aData[aIndex] == ','))
            {
                aIndex++;
            }
            return aIndex;
        }

        private static float Number(String aData, ref int aIndex)
        {
            // Skip advances aIndex before the match, so the match starts on the first character
            // that is not a separator.
            Match vMatch = NUMBER.Match(aData, Skip(aData, ref aIndex));
            if (!vMatch.Success)
            {
                throw new FormatException("Number expected at " + aIndex);
            }
            // Example: 1.5.5 reads 1.5 and leaves .5 as the next number; 10-5 reads 10 and then
            // -5, because a sign starts a new number.
            aIndex += vMatch.Length;
            return float.Parse(vMatch.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An arc flag is one character, so "0110" holds both flags and the start of a number.
        /// </summary>
        private static bool Flag(String aData, ref int aIndex)
        {
            char vChar = Skip(aData, ref aIndex) < aData.Length ? aData[aIndex] : ' ';
            if (vChar != '0' && vChar != '1')
            {
                throw new FormatException("Flag expected at " + aIndex);
            }
            aIndex++;
            return vChar == '1';
        }
    }
}
