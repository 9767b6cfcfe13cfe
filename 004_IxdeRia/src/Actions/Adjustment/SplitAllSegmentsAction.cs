/*
 * Breaks each selected, unlocked path figure into one figure per segment. The iterator is walked
 * while the current point and the subpath start are tracked, and each segment becomes a path
 * starting at the current point. ReplaceFigures then removes the originals and selects the pieces,
 * in one undo step.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Actions.Adjustment {
    public class SplitAllSegmentsAction : UndoAwareSelectionAction {
        public SplitAllSegmentsAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            // Each path figure is replaced by one open figure per segment, in its style; a close becomes
            // a line back to the start of its subpath. Locked figures are left as they are.
            List<Figure> vOld = new List<Figure>();
            List<Figure> vNew = new List<Figure>();
            // Shared by every segment; the loop copies each segment's end into slots 0 and 1, so
            // the current point is read from the same place for any segment type.
            float[] vCoords = new float[6];
            foreach (Figure vFigure in aSelectedFigures) {
                PathFigure vPathFigure = vFigure as PathFigure;
                if (vPathFigure == null || vFigure.LockedInDrawing) {
                    continue;
                }
                float vStartX = 0, vStartY = 0, vX = 0, vY = 0;
                for (PathIterator vIterator = vPathFigure.Path.GetPathIterator(); !vIterator.IsDone; vIterator.Next()) {
                    int vType = vIterator.GetCurrentSegment(vCoords);
                    // A move sets the current point and the subpath start, and makes no figure.
                    if (vType == PathIterator.SEG_MOVETO) {
                        vStartX = vX = vCoords[0];
                        vStartY = vY = vCoords[1];
                        continue;
                    }
                    EWPath vSegment = new EWPath();
                    vSegment.MoveTo(vX, vY);
                    if (vType == PathIterator.SEG_CLOSE) {
                        // The close's coordinates are not read, so the subpath start is written in
                        // as its end.
                        vCoords[0] = vStartX;
                        vCoords[1] = vStartY;
                        vSegment.LineTo(vStartX, vStartY);
                    } else {
                        if (vType == PathIterator.SEG_LINETO) {
                            vSegment.LineTo(vCoords[0], vCoords[1]);
                        } else {
                            int vEnd = vType == PathIterator.SEG_QUADTO ? 2 : 4;
                            if (vType == PathIterator.SEG_QUADTO) {
                                // The quadratic becomes the cubic of the same shape, each control
                                // two thirds of the way from an end toward the quadratic control:
                                // (0,0) via (30,30) to (60,0) gives controls (20,20) and (40,20).
                                vSegment.CurveTo(vX + 2 * (vCoords[0] - vX) / 3, vY + 2 * (vCoords[1] - vY) / 3,
                                                 vCoords[2] + 2 * (vCoords[0] - vCoords[2]) / 3, vCoords[3] + 2 * (vCoords[1] - vCoords[3]) / 3,
                                                 vCoords[2], vCoords[3]);
                            } else {
                                vSegment.CurveTo(vCoords[0], vCoords[1], vCoords[2], vCoords[3], vCoords[4], vCoords[5]);
                            }
                            vCoords[0] = vCoords[vEnd];
                            vCoords[1] = vCoords[vEnd + 1];
                        }
                    }
                    vX = vCoords[0];
                    vY = vCoords[1];
                    vNew.Add(PathFigures.NewFigure(vSegment, vFigure, vFigure.Parent));
                }
                vOld.Add(vFigure);
            }
            ReplaceFigures(aContext, vOld, vNew);
        }
    }
}
