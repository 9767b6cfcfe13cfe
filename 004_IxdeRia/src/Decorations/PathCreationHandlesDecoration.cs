/*
 * Foreground decoration that runs only while the path tool is drawing a curve segment, adjusting
 * the path or adjusting a segment. It connects the path figure's handles with grey lines and, once
 * a move-to was sent, adds a line from the handle the loop stopped at to the mouse.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Handles;
using System.Collections.Generic;
using IxdeRia.Tools;
using IxdeRia.Figures;

namespace IxdeRia.Decorations
{
    public class PathCreationHandlesDecoration : DrawingViewDecoration
    {
        private readonly CreatePathTool createPathTool;
        private readonly PathFigure figure;
        private readonly EWColor curveControLineColor = new EWColor(0.5f, 0.5f, 0.5f);

        public PathCreationHandlesDecoration(CreatePathTool aCreatePathTool, PathFigure aFigure) : base(DrawingViewDecorationLevel.FOREGROUND)
        {
            createPathTool = aCreatePathTool;
            figure = aFigure;
        }

        public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle)
        {
            if (createPathTool.State == CreatePathTool.DRAWING_CURVE_SEGMENT || createPathTool.State == CreatePathTool.ADJUSTING_PATH || createPathTool.State == CreatePathTool.ADJUSTING_CURVE_SEGMENT)
            {
                aViewCanvas.StrokeColor = curveControLineColor;
                aViewCanvas.StrokeSize = 2;

                // The handles are copied into a list, and list[0] must exist: an empty list makes
                // the next line throw ArgumentOutOfRangeException.
                IList<Handle> list = new List<Handle>(figure.Handles);
                // Handle derives from TransformHandle, so these casts cannot fail for non-null
                // handles.
                TransformHandle transformHandle = (TransformHandle)list[0];
                // Walks the handles two at a time after the first, drawing current, list[i],
                // list[i+1] and then moving on to list[i+1]. Five handles h0 to h4 give h0-h1-h2
                // and h2-h3-h4; with four, h3 is never reached.
                for (int i = 1; i + 1 < list.Count; i += 2)
                {
                    TransformHandle nextHandle = (TransformHandle)list[i];

                    // Handle locations are mapped with RectTransformMapping before drawing on the
                    // view canvas.
                    aView.RectTransformMapping.TransformPoint(transformHandle.Location.x, transformHandle.Location.y);
                    float x1 = aView.RectTransformMapping.TargetPoint.x;
                    float y1 = aView.RectTransformMapping.TargetPoint.y;
                    aView.RectTransformMapping.TransformPoint(nextHandle.Location.x, nextHandle.Location.y);
                    float x2 = aView.RectTransformMapping.TargetPoint.x;
                    float y2 = aView.RectTransformMapping.TargetPoint.y;
                    aViewCanvas.DrawLine(x1, y1, x2, y2);

                    transformHandle = (TransformHandle)list[i + 1];
                    aView.RectTransformMapping.TransformPoint(transformHandle.Location.x, transformHandle.Location.y);
                    float x = aView.RectTransformMapping.TargetPoint.x;
                    float y = aView.RectTransformMapping.TargetPoint.y;
                    aViewCanvas.DrawLine(x2, y2, x, y);
                }

                if (createPathTool.MoveToSent == true)
                {
                    aView.RectTransformMapping.TransformPoint(transformHandle.Location.x, transformHandle.Location.y);
                    float x1 = aView.RectTransformMapping.TargetPoint.x;
                    float y1 = aView.RectTransformMapping.TargetPoint.y;

                    // The mouse position goes through the view's own TransformPoint, not through
                    // RectTransformMapping.
                    aView.TransformPoint(aView.MouseViewPos.x, aView.MouseViewPos.y);
                    float x2 = aView.TargetPoint.x;
                    float y2 = aView.TargetPoint.y;
                    aViewCanvas.DrawLine(x1, y1, x2, y2);
                }
            }
        }
    }
}
