/*
 * Wraps another EWCanvas and forwards every drawing call to it after converting drawing
 * coordinates into view coordinates. Setup must run first, after DrawingView has been set. It
 * reads the zoom and takes the view position of drawing point (0, 0) as the offset. Both stay
 * fixed until Setup runs again, so a later zoom or scroll needs a fresh Setup. Positions go
 * through x·scale + offset, while lengths such as widths, radii, stroke, font and shadow sizes are
 * multiplied by scale only. Angles, colours and flags pass through unchanged.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Decorations
{
    /// <summary>
    /// The canvas a FigureDecoration draws its figure on: calls in drawing coordinates go to the
    /// view canvas with positions mapped by the view (zoom and scroll) and lengths scaled by its
    /// zoom.
    /// </summary>
    public class FigureDecorationCanvas : EWCanvas
    {
        /// <summary>
        /// This is null until Setup runs, so any drawing call made before Setup throws
        /// NullReferenceException.
        /// </summary>
        private EWCanvas canvas;
        private DrawingView view;
        private float scale;
        private float offsetX;
        private float offsetY;

        /// <summary>
        /// This must be set before Setup, which reads the zoom and mapping from the view.
        /// </summary>
        public DrawingView DrawingView { set { view = value; } }

        /// <summary>
        /// Takes the view's mapping as it is now; the figure is drawn on aViewCanvas.
        /// </summary>
        public void Setup(EWCanvas aViewCanvas, EWCanvas aDrawingCanvas)
        {
            canvas = aViewCanvas;
            scale = view.ScaleFactor;
            // Mapping the origin leaves its view position in TargetPoint, which the next two lines
            // read; that is why this call must come before them.
            view.RectTransformMapping.TransformPoint(0, 0);
            offsetX = view.RectTransformMapping.TargetPoint.x;
            offsetY = view.RectTransformMapping.TargetPoint.y;
        }

        /// <summary>
        /// Example: with scale 2 and offsets (100, 50), drawing point (10, 20) maps to (120, 90).
        /// </summary>
        private float MapX(float x) { return x * scale + offsetX; }

        private float MapY(float y) { return y * scale + offsetY; }

        /// <summary>
        /// Transforms a clone by the zoom and the view offset, so the caller's path is left as it
        /// was and can be drawn again.
        /// </summary>
        private EWPath Mapped(EWPath aPath)
        {
            EWAffineTransformStack vMapping = new EWAffineTransformStack();
            vMapping.Scale(scale, scale);
            vMapping.Translate(offsetX, offsetY);
            EWPath vResult = aPath.Clone();
            vResult.Transform(vMapping);
            return vResult;
        }

        /// <summary>
        /// These flags and styles are write-only and pass straight through because zoom does not
        /// affect them.
        /// </summary>
        public override bool PixelShifted { set { canvas.PixelShifted = value; } }
        public override bool InPanOrZoom { set { canvas.InPanOrZoom = value; } }
        public override bool ShowTextInPanAndZoom { set { canvas.ShowTextInPanAndZoom = value; } }
        public override bool InMoveOrResize { set { canvas.InMoveOrResize = value; } }
        /// <summary>
        /// The inner canvas holds the stroke size in view units, so the getter divides by scale:
        /// setting 2 at zoom 3 stores 6 and reads back 2.
        /// </summary>
        public override float StrokeSize { get { return canvas.StrokeSize / scale; } set { canvas.StrokeSize = value * scale; } }
        /// <summary>
        /// A miter limit is a ratio of lengths, so zoom leaves it unchanged.
        /// </summary>
        public override float MiterLimit { get { return canvas.MiterLimit; } set { canvas.MiterLimit = value; } }
        public override EWColor StrokeColor { get { return canvas.StrokeColor; } set { canvas.StrokeColor = value; } }
        public override EWLineCap StrokeLineCap { set { canvas.StrokeLineCap = value; } }
        public override float Alpha { set { canvas.Alpha = value; } }
        public override EWLineJoin StrokeLineJoin { set { canvas.StrokeLineJoin = value; } }
        public override EWStrokeLocation StrokeLocation { set { canvas.StrokeLocation = value; } }
        public override bool LimitStrokeScaling { set { canvas.LimitStrokeScaling = value; } }
        public override float StrokeLimit { set { canvas.StrokeLimit = value; } }
        public override EWColor FillColor { set { canvas.FillColor = value; } }
        public override EWColor FontColor { set { canvas.FontColor = value; } }
        public override string FontName { set { canvas.FontName = value; } }
        /// <summary>
        /// Font size is a length and is scaled; the font name and colour are not.
        /// </summary>
        public override float FontSize { set { canvas.FontSize = value * scale; } }
        public override EWBlendMode BlendMode { set { canvas.BlendMode = value; } }
        public override bool Antialias { set { canvas.Antialias = value; } }

        /// <summary>
        /// Both corners of the clip are positions, so each goes through the full mapping.
        /// </summary>
        public override void SubtractFromClip(float x1, float y1, float x2, float y2) { canvas.SubtractFromClip(MapX(x1), MapY(y1), MapX(x2), MapY(y2)); }
        public override void DrawLine(float x1, float y1, float x2, float y2) { canvas.DrawLine(MapX(x1), MapY(y1), MapX(x2), MapY(y2)); }
        /// <summary>
        /// Only the position and size are mapped; the start and end angles are unaffected by zoom.
        /// </summary>
        public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle) { canvas.DrawArc(MapX(x), MapY(y), width * scale, height * scale, startAngle, endAngle); }
        public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle) { canvas.FillArc(MapX(x), MapY(y), width * scale, height * scale, startAngle, endAngle); }
        public override void DrawOval(float x, float y, float width, float height) { canvas.DrawOval(MapX(x), MapY(y), width * scale, height * scale); }
        public override void DrawImage(EWImage image, float x, float y, float width, float height) { canvas.DrawImage(image, MapX(x), MapY(y), width * scale, height * scale); }
        public override void DrawRectangle(float x, float y, float width, float height) { canvas.DrawRectangle(MapX(x), MapY(y), width * scale, height * scale); }
        public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius) { canvas.DrawRoundedRectangle(MapX(x), MapY(y), width * scale, height * scale, cornerRadius * scale); }
        /// <summary>
        /// This overload has no box, so only the anchor is mapped; the text's size comes from the
        /// already scaled FontSize.
        /// </summary>
        public override void DrawString(String value, float x, float y, EWHorizontalAlignment horizontalAlignment) { canvas.DrawString(value, MapX(x), MapY(y), horizontalAlignment); }

        public override void DrawString(String value, float margin, float x, float y, float width, float height, EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
            // The margin and the box size are lengths and get scale alone, while the box corner
            // also gets the offset.
            canvas.DrawString(value, margin * scale, MapX(x), MapY(y), width * scale, height * scale, horizontalAlignment, verticalAlignment, textFlow);
        }

        public override void DrawString(EWPath path, String value, float margin, EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
            canvas.DrawString(Mapped(path), value, margin * scale, horizontalAlignment, verticalAlignment, textFlow);
        }

        public override void FillOval(float x, float y, float width, float height) { canvas.FillOval(MapX(x), MapY(y), width * scale, height * scale); }
        public override void FillRectangle(float x, float y, float width, float height) { canvas.FillRectangle(MapX(x), MapY(y), width * scale, height * scale); }
        public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius) { canvas.FillRoundedRectangle(MapX(x), MapY(y), width * scale, height * scale, cornerRadius * scale); }
        public override void DrawPath(EWPath path) { canvas.DrawPath(Mapped(path)); }
        public override void FillPath(EWPath path) { canvas.FillPath(Mapped(path)); }
        /// <summary>
        /// The angle is kept as given, but the pivot is a position and is mapped.
        /// </summary>
        public override void Rotate(float degrees, float x, float y) { canvas.Rotate(degrees, MapX(x), MapY(y)); }
        /// <summary>
        /// Every gradient point, including the focus (fx, fy), is a position and goes through the
        /// map.
        /// </summary>
        public override void SetFillPaint(EWPaint aPaint, float x1, float y1, float x2, float y2, float fx, float fy) { canvas.SetFillPaint(aPaint, MapX(x1), MapY(y1), MapX(x2), MapY(y2), MapX(fx), MapY(fy)); }
        public override void Rotate(float degrees) { canvas.Rotate(degrees); }
        public override void Scale(float aXFactor, float aYFactor) { canvas.Scale(aXFactor, aYFactor); }
        /// <summary>
        /// A translation is a distance rather than a position, so it gets the scale without the
        /// offset: a move of 5 at zoom 2 becomes 10 view units.
        /// </summary>
        public override void Translate(float tx, float ty) { canvas.Translate(tx * scale, ty * scale); }
        public override void SaveState() { canvas.SaveState(); }
        public override void RestoreState() { canvas.RestoreState(); }
        public override void ResetState() { canvas.ResetState(); }
        /// <summary>
        /// The offset and blur are lengths and are scaled; aZoom is passed through unchanged.
        /// </summary>
        public override void SetShadow(EWSize aOffset, float aBlur, EWColor aColor, float aZoom) { canvas.SetShadow(new EWSize(aOffset.Width * scale, aOffset.Height * scale), aBlur * scale, aColor, aZoom); }
        /// <summary>
        /// Only the stroke size that the pattern is based on is scaled; the pattern array goes
        /// through unchanged.
        /// </summary>
        public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize) { canvas.SetStrokeDashPattern(aPattern, aStrokeSize * scale); }
        public override void SetToSystemFont() { canvas.SetToSystemFont(); }
        public override void SetToBoldSystemFont() { canvas.SetToBoldSystemFont(); }
        public override void StartFigure(object aFigure) { canvas.StartFigure(aFigure); }
        public override void EndFigure() { canvas.EndFigure(); }
    }
}
