/*
 * Draws lines spaced by the drawing's transform. Decorate measures how far 10 drawing units reach
 * after TransformPoint, then calls DrawLines twice with that spacing and twice with a tenth of it.
 * Within each pair the x and y values are swapped. Every line is drawn dark, then light one unit
 * beside it.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Decorations
{
    public class GridDecoration : BackgroundAwareDecoration
    {
        private readonly EWColor majorColorDark = new EWColor(0, 0, 0, 0.3f);
        private readonly EWColor majorColorLight = new EWColor(1, 1, 1, 0.5f);
        private readonly EWColor minorColorDark = new EWColor(0, 0, 0, 0.1f);
        private readonly EWColor minorColorLight = new EWColor(1, 1, 1, 0.3f);

        /// <summary>
        /// Steps viewValue from aViewXStart up to aViewXEnd by aViewStep, drawing one pair of lines
        /// per step. aViewStep must be positive or the loop never ends, and nothing is drawn when
        /// the start is not below the end.
        /// </summary>
        private void DrawLines(DrawingView aView, EWCanvas aCanvas, float aXStart, float aYStart, float aViewXStart, float aViewYStart, float aViewXEnd, float aViewYEnd, float aViewStep, float aStep, EWColor aColorDark, EWColor aColorLight)
        {
            // Advances by aStep for each view step, so it follows the drawing coordinate of the
            // current line.
            float drawingValue = aXStart;
            float viewValue;
            for (viewValue = aViewXStart; viewValue < aViewXEnd; viewValue += aViewStep)
            {
                aCanvas.StrokeColor = aColorDark;
                aCanvas.DrawLine(viewValue, aViewYStart, viewValue, aViewYEnd);

                aCanvas.StrokeColor = aColorLight;
                aCanvas.DrawLine(viewValue + 1f, aViewYStart, viewValue + 1f, aViewYEnd);

                // Which branch runs depends only on the drawing rectangle's x and y, which the two
                // calls of a pair pass in swapped order.
                if (aXStart < aYStart)
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        aView.ScrollingViewTransformMapping.TransformPoint(viewValue - i, 0);

                        float measure = drawingValue - i;
                        // Matches values whose truncated whole part is a multiple of 10. With
                        // drawingValue 21, only i = 1 qualifies (20); 19 and 18 do not.
                        if (((int)measure) % 10 == 0)
                        {
                            aCanvas.StrokeColor = minorColorDark;
                            aCanvas.DrawLine(aView.ScrollingViewTransformMapping.TargetPoint.x, aViewYStart, aView.ScrollingViewTransformMapping.TargetPoint.x, aViewYEnd);
                        }
                    }
                }
                else
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        aView.ScrollingViewTransformMapping.TransformPoint(0, viewValue - i);

                        float measure = drawingValue - i;
                        if (((int)measure) % 10 == 0)
                        {
                            aCanvas.StrokeColor = minorColorDark;
                            aCanvas.DrawLine(aViewXStart, aView.ScrollingViewTransformMapping.TargetPoint.y, aViewXEnd, aView.ScrollingViewTransformMapping.TargetPoint.y);
                        }
                    }
                }

                drawingValue += aStep;
            }
        }

        public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle)
        {
            aViewCanvas.StrokeSize = 2;

            // Transforming (0, 0) and (10, 10) gives the mapped origin and, by their difference,
            // the mapped length of 10 drawing units.
            aView.TransformPoint(0, 0);
            float leftEdge = aView.TargetPoint.x;
            float topEdge = aView.TargetPoint.y;

            aView.TransformPoint(10, 10);
            float xStep = aView.TargetPoint.x - leftEdge;
            float yStep = aView.TargetPoint.y - topEdge;

            aView.ScrollingViewTransformMapping.TransformPoint(leftEdge - 10, 0);
            float xViewMinMinor = aView.ScrollingViewTransformMapping.TargetPoint.x;
            aView.ScrollingViewTransformMapping.TransformPoint(0, topEdge - 10);
            float yViewMinMinor = aView.ScrollingViewTransformMapping.TargetPoint.y;

            aView.TransformPoint(aViewRectangle.width - xStep, aViewRectangle.height - yStep);

            float xViewMin = 0;
            float yViewMin = 0;
            float xViewMax = aView.TargetPoint.x;
            float yViewMax = aView.TargetPoint.y;

            float xStart = aDrawingRectangle.x;
            float yStart = aDrawingRectangle.y;
            const float step = 10;
            // Used only by the minor pass: with ScaleFactor 2 it is 20, trimmed from both ends of
            // the minor range.
            float stepOverScaleFactor = aView.ScaleFactor * step;
            DrawLines(aView, aViewCanvas, xStart, yStart, xViewMin, yViewMinMinor, xViewMax, yViewMax, yStep, step, majorColorDark, majorColorLight);
            xStart = aDrawingRectangle.x;
            yStart = aDrawingRectangle.y;
            DrawLines(aView, aViewCanvas, yStart, xStart, yViewMin, xViewMinMinor, yViewMax, xViewMax, xStep, step, majorColorDark, majorColorLight);

            xViewMin = stepOverScaleFactor + xViewMinMinor;
            yViewMin = stepOverScaleFactor + yViewMinMinor;
            // Relies on aView.TargetPoint still holding the point computed from the view rectangle
            // above.
            xViewMax = aView.TargetPoint.x - stepOverScaleFactor;
            yViewMax = aView.TargetPoint.y - stepOverScaleFactor;

            xStart = aDrawingRectangle.x;
            yStart = aDrawingRectangle.y;
            // Spacing and drawing step are divided by 10. With yStep 50, major lines fall 50 view
            // units apart and minor ones 5, while drawingValue moves 10 and 1 per line.
            DrawLines(aView, aViewCanvas, xStart, yStart, xViewMin, yViewMinMinor, xViewMax, yViewMax, yStep / 10, step / 10, minorColorDark, minorColorLight);
            xStart = aDrawingRectangle.x;
            yStart = aDrawingRectangle.y;
            DrawLines(aView, aViewCanvas, yStart, xStart, yViewMin, xViewMinMinor, yViewMax, xViewMax, xStep / 10, step / 10, minorColorDark, minorColorLight);
        }
    }
}
