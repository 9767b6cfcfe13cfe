using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Paths of figures and figures made from paths, for the path commands.
    /// </summary>
    internal static class PathFigures {
        /// <summary>
        /// The figure's outline in drawing coordinates, or null when it has none.
        /// </summary>
        public static EWPath PathOf(Figure aFigure) {
            PathFigure vPathFigure = aFigure as PathFigure;
            if (vPathFigure != null) {
                return vPathFigure.Path.Clone();
            }
            ConvertableToPath vConvertable = aFigure as ConvertableToPath;
            if (vConvertable == null) {
                return null;
            }
            EWPath vPath = vConvertable.ShapeAsPath;
            EWRectangle vBounds = vPath.Bounds;
            vPath.Translate(new TranslationData(aFigure.X - vBounds.x, aFigure.Y - vBounds.y));
            return vPath;
        }

        /// <summary>
        /// A path figure for aPath, added to aParent and given the style of aStyle: a shape when
        /// the path is closed, else a line.
        /// </summary>
        public static PathFigure NewFigure(EWPath aPath, Figure aStyle, ParentFigure aParent) {
            PathFigure vFigure = aPath.Closed ? (PathFigure) new PathShapeFigure(aPath) : new PathLineFigure(aPath);
            aParent.AddFigure(vFigure);
            if (aStyle is Stroked) {
                ((Stroked) vFigure).CopyStrokeAttributesFrom((Stroked) aStyle);
            }
            if (aStyle is Filled) {
                ((Filled) vFigure).CopyFillAttributesFrom((Filled) aStyle);
            }
            return vFigure;
        }

        /// <summary>
        /// Adds the subpaths of aFrom to aTo.
        /// </summary>
        public static void Append(EWPath aTo, EWPath aFrom) {
            float[] vCoords = new float[6];
            float vX = 0, vY = 0;
            for (PathIterator vIterator = aFrom.GetPathIterator(); !vIterator.IsDone; vIterator.Next()) {
                switch (vIterator.GetCurrentSegment(vCoords)) {
                    case PathIterator.SEG_MOVETO:
                        aTo.MoveTo(vCoords[0], vCoords[1]);
                        break;
                    case PathIterator.SEG_LINETO:
                        aTo.LineTo(vCoords[0], vCoords[1]);
                        break;
                    case PathIterator.SEG_QUADTO:
                        aTo.CurveTo(vX + 2 * (vCoords[0] - vX) / 3, vY + 2 * (vCoords[1] - vY) / 3,
                                    vCoords[2] + 2 * (vCoords[0] - vCoords[2]) / 3, vCoords[3] + 2 * (vCoords[1] - vCoords[3]) / 3,
                                    vCoords[2], vCoords[3]);
                        vCoords[0] = vCoords[2];
                        vCoords[1] = vCoords[3];
                        break;
                    case PathIterator.SEG_CUBICTO:
                        aTo.CurveTo(vCoords[0], vCoords[1], vCoords[2], vCoords[3], vCoords[4], vCoords[5]);
                        vCoords[0] = vCoords[4];
                        vCoords[1] = vCoords[5];
                        break;
                    case PathIterator.SEG_CLOSE:
                        aTo.Close();
                        continue;
                }
                vX = vCoords[0];
                vY = vCoords[1];
            }
        }
    }
}
