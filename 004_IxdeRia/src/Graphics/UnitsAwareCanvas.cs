/*
 * Sits in front of another EWCanvas and converts drawing from view units to the parent's units.
 * Positions and lengths are multiplied by ppu, the view's scale factor, before each call is passed
 * on. Angles, colours, fonts, transforms and state calls go through unchanged. ppu is read when a
 * DrawingView is set and refreshed by the view's scale-changed event. That event also rescales the
 * parent's stroke size and miter limit, so their values in units stay the same. StrokeSize and
 * MiterLimit are held by the parent in its own units and divided back when read.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Graphics
{
    public class UnitsAwareCanvas : EWCanvas
    {
        /// <summary>
        /// This is the canvas every call is forwarded to, and ParentCanvas returns it.
        /// </summary>
        private readonly EWCanvas canvas;
        /// <summary>
        /// Pixels per unit: the scale factor last read from the view. Drawing calls use this cached
        /// value, while StrokeSize and MiterLimit read view.ScaleFactor directly.
        /// </summary>
        private float ppu;
        private DrawingView view;

        public UnitsAwareCanvas(EWCanvas aDelegate, DrawingView aView)
        {
            // canvas is set before DrawingView, because the scale handler subscribed there writes
            // to canvas.
            canvas = aDelegate;
            DrawingView = aView;
        }

        public override EWCanvas ParentCanvas { get { return canvas; } }

        /// <summary>
        /// The handler is first removed from the previous view, so that view's scale changes stop
        /// reaching this canvas. Then ppu is taken from the new view and the handler is subscribed.
        /// A null value throws on view.ScaleFactor after the old view has already been unhooked.
        /// </summary>
        public DrawingView DrawingView { set { if (view != null) view.DrawingViewEventHandlers -= HandleDrawingViewEvent; view = value; ppu = view.ScaleFactor; view.DrawingViewEventHandlers += HandleDrawingViewEvent; } }

        /// <summary>
        /// This setter and the ones below it up to Antialias pass the value straight to the parent
        /// with no unit conversion.
        /// </summary>
        public override bool PixelShifted { set { ParentCanvas.PixelShifted = value; } }

        public override bool InPanOrZoom { set { ParentCanvas.InPanOrZoom = value; } }

        public override bool ShowTextInPanAndZoom { set { ParentCanvas.ShowTextInPanAndZoom = value; } }

        public override bool InMoveOrResize { set { ParentCanvas.InMoveOrResize = value; } }

        /// <summary>
        /// The parent holds the stroke width in its own units. Setting 2 at scale factor 1.5 stores
        /// 3, and reading divides by the current factor to give 2 back.
        /// </summary>
        public override float StrokeSize { get { return ParentCanvas.StrokeSize / view.ScaleFactor; } set { ParentCanvas.StrokeSize = value * view.ScaleFactor; } }

        /// <summary>
        /// The miter limit is converted both ways exactly as StrokeSize is.
        /// </summary>
        public override float MiterLimit { get { return ParentCanvas.MiterLimit / view.ScaleFactor; } set { ParentCanvas.MiterLimit = value * view.ScaleFactor; } }

        public override EWColor StrokeColor { get { return ParentCanvas.StrokeColor; } set { ParentCanvas.StrokeColor = value; } }

        public override EWLineCap StrokeLineCap { set { ParentCanvas.StrokeLineCap = value; } }

        public override float Alpha { set { ParentCanvas.Alpha = value; } }

        public override EWLineJoin StrokeLineJoin { set { ParentCanvas.StrokeLineJoin = value; } }

        public override EWStrokeLocation StrokeLocation { set { ParentCanvas.StrokeLocation = value; } }

        public override Boolean LimitStrokeScaling { set { ParentCanvas.LimitStrokeScaling = value; } }

        public override float StrokeLimit { set { ParentCanvas.StrokeLimit = value; } }

        public override EWColor FillColor { set { ParentCanvas.FillColor = value; } }

        public override EWColor FontColor { set { ParentCanvas.FontColor = value; } }

        public override String FontName { set { ParentCanvas.FontName = value; } }

        /// <summary>
        /// The font size is passed on as given, not multiplied by ppu like the drawing coordinates.
        /// </summary>
        public override float FontSize { set { ParentCanvas.FontSize = value; } }

        public override EWBlendMode BlendMode { set { ParentCanvas.BlendMode = value; } }

        public override Boolean Antialias { set { ParentCanvas.Antialias = value; } }

        /// <summary>
        /// Only scale-factor changes are handled; every other event type is ignored.
        /// </summary>
        private void HandleDrawingViewEvent(DrawingView aFigure, DrawingViewEvent aEventArgs)
        {
            if (aEventArgs.EventType == DrawingViewEventType.SCALE_FACTOR_CHANGED)
            {
                float newppu = view.ScaleFactor;
                // This is the ratio of the new factor to the old one. Going from 2 to 3 gives 1.5,
                // so a parent stroke of 4 (2 units at factor 2) becomes 6, which is still 2 units
                // at factor 3.
                double scale = newppu / ppu;
                // ppu is updated before the try, so drawing uses the new factor even if rescaling
                // the strokes throws.
                ppu = newppu;
                try
                {
                    canvas.StrokeSize = (float)(canvas.StrokeSize * scale);
                    canvas.MiterLimit = (float)(canvas.MiterLimit * scale);
                }
                catch (Exception ex)
                {
                    // The exception's stack trace is written to standard error and it is not
                    // rethrown, so the failure stops here instead of reaching whatever raised the
                    // event.
                    System.Console.Error.WriteLine(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Both corners are scaled, the same as the drawing calls.
        /// </summary>
        public override void SubtractFromClip(float x1, float y1, float x2, float y2)
        {
            ParentCanvas.SubtractFromClip(x1 * ppu, y1 * ppu, x2 * ppu, y2 * ppu);
        }

        public override void DrawLine(float x1, float y1, float x2, float y2)
        {
            ParentCanvas.DrawLine(x1 * ppu, y1 * ppu, x2 * ppu, y2 * ppu);
        }

        /// <summary>
        /// Position and size are scaled; the start and end angles are passed on unchanged.
        /// </summary>
        public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
            ParentCanvas.DrawArc(x * ppu, y * ppu, width * ppu, height * ppu, startAngle, endAngle);
        }

        public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
            ParentCanvas.FillArc(x * ppu, y * ppu, width * ppu, height * ppu, startAngle, endAngle);
        }

        public override void DrawOval(float x, float y, float width, float height)
        {
            ParentCanvas.DrawOval(x * ppu, y * ppu, width * ppu, height * ppu);
        }

        public override void DrawImage(EWImage image, float x, float y, float width, float height)
        {
            ParentCanvas.DrawImage(image, x * ppu, y * ppu, width * ppu, height * ppu);
        }

        public override void DrawRectangle(float x, float y, float width, float height)
        {
            ParentCanvas.DrawRectangle(x * ppu, y * ppu, width * ppu, height * ppu);
        }

        public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
            // The corner radius is a length too, so it is scaled along with the rectangle.
            ParentCanvas.DrawRoundedRectangle(x * ppu, y * ppu, width * ppu, height * ppu, cornerRadius * ppu);
        }

        public override void DrawString(String value, float x, float y, EWHorizontalAlignment horizontalAlignment)
        {
            ParentCanvas.DrawString(value, x * ppu, y * ppu, horizontalAlignment);
        }

        public override void DrawString(String value, float margin, float x, float y, float width, float height, EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
            // The margin and the box are scaled; the alignments and text flow pass as given.
            ParentCanvas.DrawString(value, margin * ppu, x * ppu, y * ppu, width * ppu, height * ppu, horizontalAlignment,
                              verticalAlignment, textFlow);
        }

        /// <summary>
        /// Only the margin is converted here; the path goes on as given.
        /// </summary>
        public override void DrawString(EWPath path, String value, float margin, EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
            ParentCanvas.DrawString(path, value, margin * ppu, horizontalAlignment, verticalAlignment, textFlow);
        }

        public override void FillOval(float x, float y, float width, float height)
        {
            ParentCanvas.FillOval(x * ppu, y * ppu, width * ppu, height * ppu);
        }

        public override void FillRectangle(float x, float y, float width, float height)
        {
            ParentCanvas.FillRectangle(x * ppu, y * ppu, width * ppu, height * ppu);
        }

        public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
            ParentCanvas.FillRoundedRectangle(x * ppu, y * ppu, width * ppu, height * ppu, cornerRadius * ppu);
        }

        public override void DrawPath(EWPath path)
        {
            // The parent scales the path by ppu on both axes.
            ParentCanvas.DrawPath(path, ppu);
        }

        public override void FillPath(EWPath path)
        {
            // Like DrawPath, this hands ppu to the parent together with the path instead of
            // scaling the path here.
            ParentCanvas.FillPath(path, ppu);
        }

        public override void Rotate(float degrees, float x, float y)
        {
            // The pivot point is scaled; the angle in degrees is not.
            ParentCanvas.Rotate(degrees, x * ppu, y * ppu);
        }

        public override void SetFillPaint(EWPaint aPaint, float x1, float y1, float x2, float y2, float fx, float fy)
        {
            // Paint coordinates are scaled like the drawing calls.
            ParentCanvas.SetFillPaint(aPaint, x1 * ppu, y1 * ppu, x2 * ppu, y2 * ppu, fx * ppu, fy * ppu);
        }

        /// <summary>
        /// Without a pivot there is no coordinate to convert.
        /// </summary>
        public override void Rotate(float degrees)
        {
            ParentCanvas.Rotate(degrees);
        }

        /// <summary>
        /// Scale factors have no units and pass as given. Translate below also passes its offsets
        /// unconverted, unlike the coordinates of the drawing calls.
        /// </summary>
        public override void Scale(float aXFactor, float aYFactor)
        {
            ParentCanvas.Scale(aXFactor, aYFactor);
        }

        public override void Translate(float tx, float ty)
        {
            ParentCanvas.Translate(tx, ty);
        }

        public override void SaveState()
        {
            // State calls go straight to the parent. ppu is a field of this wrapper, so a
            // RestoreState does not bring back an earlier scale factor.
            ParentCanvas.SaveState();
        }

        public override void RestoreState()
        {
            ParentCanvas.RestoreState();
        }

        public override void ResetState()
        {
            ParentCanvas.ResetState();
        }

        public override void SetShadow(EWSize aOffset, float aBlur, EWColor aColor, float aZoom)
        {
            // The offset and blur are lengths and are scaled, the offset into a new EWSize that
            // leaves aOffset untouched; the colour and zoom pass as given.
            ParentCanvas.SetShadow(
                new EWSize(aOffset.Width * ppu, aOffset.Height * ppu),
                aBlur * ppu,
                aColor,
                aZoom);

        }

        public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize)
        {
            // The pattern and its stroke size are passed on without conversion by ppu.
            ParentCanvas.SetStrokeDashPattern(aPattern, aStrokeSize);
        }

        public override void SetToSystemFont()
        {
            ParentCanvas.SetToSystemFont();
        }

        public override void SetToBoldSystemFont()
        {
            ParentCanvas.SetToBoldSystemFont();
        }

        public override void StartFigure(object aFigure)
        {
            ParentCanvas.StartFigure(aFigure);
        }

        public override void EndFigure()
        {
            ParentCanvas.EndFigure();
        }
    }
}
