/*
 * Foreground decoration that draws the handles of every selected figure on the view canvas,
 * mapping them with the view's RectTransformMapping.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Handles;
using System.Collections.Generic;

namespace IxdeRia.Decorations
{
    public class SelectionHandlesDecoration : DrawingViewDecoration
    {
        private readonly EWColor curveControLineColor = new EWColor(0.5f, 0.5f, 0.5f);
        private readonly CenterOfRotationHandle dummyHandle = new CenterOfRotationHandle(null);

        public SelectionHandlesDecoration() : base(DrawingViewDecorationLevel.FOREGROUND)
        {
        }

        public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle)
        {
            // Handle.Draw outlines with the canvas's current stroke, so this grey 2-wide stroke
            // becomes the outline of every handle.
            aViewCanvas.StrokeColor = curveControLineColor;
            aViewCanvas.StrokeSize = 2;
            aViewCanvas.Antialias = true;

            // Works on snapshots of the selection and of each figure's handles. Figures are drawn
            // from last to first, so those first in SelectedFigures end on top.
            IList<Figure> figures = new List<Figure>(aView.SelectedFigures);
            for (int i = figures.Count - 1; i >= 0; i--)
            {
                Figure figure = figures[i];

                IList<Handle> list = new List<Handle>(aView.HandlesOf(figure));
                for (int j = 0; j < list.Count; j++)
                {
                    TransformHandle transformHandle;
                    // Every Handle is a TransformHandle, so only a null entry fails this test; it
                    // is drawn as dummyHandle instead.
                    if (list[j] is TransformHandle)
                    {
                        transformHandle = (TransformHandle)list[j];
                    }
                    else
                    {
                        transformHandle = dummyHandle;
                    }
                    transformHandle.Draw(aViewCanvas, aView.RectTransformMapping);
                }
            }
        }
    }
}
