/*
 * Wraps another canvas and keeps its own scale factors, applying them to coordinates before each
 * call instead of passing Scale on. Positions and sizes along x and y are multiplied by scaleX and
 * scaleY. Lengths without a direction use Factor, and angles, colours and flags pass unchanged.
 * SaveState and RestoreState push and pop the factors on two stacks while the wrapped canvas saves
 * and restores its own state, so nested scales unwind together with it. Paths go through
 * ScaledPath, which transforms their Clone.
 */
using IxdeRia.Core;
using System.Collections.Generic;
using IxdeRia.Graphics;

namespace IxdeRia.Graphics {
    public class ScalingCanvas : EWCanvas, EWBitmapCanvas {
        private readonly EWCanvas canvas;
        /// <summary>
        /// The delegate as an EWBitmapCanvas, or null when it is not one; SetBlur then does
        /// nothing.
        /// </summary>
        private readonly EWBitmapCanvas bitmapCanvas;

        /// <summary>
        /// Saved factors, one entry per SaveState; the two stacks always grow and shrink together.
        /// </summary>
        private readonly Stack<float> scaleXStack = new Stack<float>();
        private readonly Stack<float> scaleYStack = new Stack<float>();

        /// <summary>
        /// The current accumulated scale: 1 at the start and after ResetState, and Scale multiplies
        /// into it.
        /// </summary>
        private float scaleX;
        private float scaleY;

        public ScalingCanvas(EWCanvas aDelegate) {
            canvas = aDelegate;
            bitmapCanvas = aDelegate as EWBitmapCanvas;
            scaleX = 1;
            scaleY = 1;
        }

        public override bool PixelShifted { set { canvas.PixelShifted = value; } }
        public override EWCanvas ParentCanvas { get { return canvas; } }
        public override bool InPanOrZoom { set { canvas.InPanOrZoom = value; } }
        public override bool ShowTextInPanAndZoom { set { canvas.ShowTextInPanAndZoom = value; } }
        public override bool InMoveOrResize { set { canvas.InMoveOrResize = value; } }
        /// <summary>
        /// The wrapped canvas holds the scaled size, so the getter divides it back. Example: scale
        /// (2, 4) gives Factor 3, so setting 1.5 stores 4.5 and the getter returns 1.5.
        /// </summary>
        public override float StrokeSize { get { return canvas.StrokeSize / Factor; } set { canvas.StrokeSize = value * Factor; } }
        /// <summary>
        /// The miter limit is a ratio of lengths, so it passes unscaled.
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
        /// Font size scales by Factor, like stroke width, so text follows the mean scale even when
        /// the two axes differ.
        /// </summary>
        public override float FontSize { set { canvas.FontSize = value * Factor; } }
        public override EWBlendMode BlendMode { set { canvas.BlendMode = value; } }
        public override bool Antialias { set { canvas.Antialias = value; } }

        /// <summary>
        /// The factor for lengths that have no direction (stroke and font sizes, radii, blur): the
        /// mean of the two scale factors.
        /// </summary>
        private float Factor { get { return (System.Math.Abs(scaleX) + System.Math.Abs(scaleY)) / 2; } }

        public override void SubtractFromClip(float x1, float y1, float x2, float y2) {
            // Both corners scale per axis with no offset added; Translate goes straight to the
            // wrapped canvas.
            canvas.SubtractFromClip(x1 * scaleX, y1 * scaleY, x2 * scaleX, y2 * scaleY);
        }

        public override void DrawLine(float x1, float y1, float x2, float y2) {
            canvas.DrawLine(x1 * scaleX, y1 * scaleY, x2 * scaleX, y2 * scaleY);
        }

        public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle) {
            // Angles are not scaled: with unequal scales the ellipse stretches, but its start and
            // end angles pass as given.
            canvas.DrawArc(x * scaleX, y * scaleY, width * scaleX, height * scaleY, startAngle, endAngle);
        }

        public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle) {
            canvas.FillArc(x * scaleX, y * scaleY, width * scaleX, height * scaleY, startAngle, endAngle);
        }

        public override void DrawOval(float x, float y, float width, float height) {
            canvas.DrawOval(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
        }

        public override void DrawImage(EWImage image, float x, float y, float width, float height) {
            canvas.DrawImage(image, x * scaleX, y * scaleY, width * scaleX, height * scaleY);
        }

        public override void DrawRectangle(float x, float y, float width, float height) {
            canvas.DrawRectangle(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
        }

        public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius) {
            // The corner radius uses Factor. Example: with scale (1, 3), radius 4 becomes 8 while
            // only the height triples.
            canvas.DrawRoundedRectangle(x * scaleX, y * scaleY, width * scaleX, height * scaleY, cornerRadius * Factor);
        }

        public override void DrawString(string value, float x, float y, EWHorizontalAlignment horizontalAlignment) {
            // Only the anchor point scales; the text size follows FontSize, which was scaled when
            // it was set.
            canvas.DrawString(value, x * scaleX, y * scaleY, horizontalAlignment);
        }

        public override void DrawString(string value, float margin, float x, float y, float width, float height,
            EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment,
            EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS) {
            // The margin uses Factor and the box scales per axis; alignment and flow pass
            // unchanged.
            canvas.DrawString(value, margin * Factor, x * scaleX, y * scaleY, width * scaleX, height * scaleY, horizontalAlignment,
                              verticalAlignment, textFlow);
        }

        public override void DrawString(EWPath path, string value, float margin, EWHorizontalAlignment horizontalAlignment,
            EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS) {
            // ppu 1 means the path scales by the current factors only.
            canvas.DrawString(ScaledPath(path, 1), value, margin * Factor, horizontalAlignment, verticalAlignment, textFlow);
        }

        public override void FillOval(float x, float y, float width, float height) {
            canvas.FillOval(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
        }

        public override void FillRectangle(float x, float y, float width, float height) {
            canvas.FillRectangle(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
        }

        public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius) {
            canvas.FillRoundedRectangle(x * scaleX, y * scaleY, width * scaleX, height * scaleY, cornerRadius * Factor);
        }

        public override void DrawPath(EWPath path) {
            canvas.DrawPath(ScaledPath(path, 1));
        }

        public override void FillPath(EWPath path) {
            canvas.FillPath(ScaledPath(path, 1));
        }

        /// <summary>
        /// Example: ppu 2 with scale (3, 3) scales the path by 6 on each axis.
        /// </summary>
        public override void DrawPath(EWPath path, float ppu) {
            canvas.DrawPath(ScaledPath(path, ppu));
        }

        public override void FillPath(EWPath path, float ppu) {
            canvas.FillPath(ScaledPath(path, ppu));
        }

        public override void Rotate(float degrees, float x, float y) {
            // The pivot scales per axis; the angle passes unchanged.
            canvas.Rotate(degrees, x * scaleX, y * scaleY);
        }

        public override void SetFillPaint(EWPaint aPaint, float x1, float y1, float x2, float y2, float fx, float fy) {
            // Both gradient end points and the focus fx, fy scale per axis.
            canvas.SetFillPaint(aPaint, x1 * scaleX, y1 * scaleY, x2 * scaleX, y2 * scaleY, fx * scaleX, fy * scaleY);
        }

        public override void Rotate(float degrees) {
            canvas.Rotate(degrees);
        }

        /// <summary>
        /// Scale is not forwarded: it multiplies into the factors, and later coordinates are scaled
        /// here. Example: Scale(2, 2) then Scale(3, 1) leaves scaleX 6 and scaleY 2. Negative
        /// factors flip coordinates, while Factor takes absolute values, so sizes stay positive.
        /// </summary>
        public override void Scale(float sx, float sy) {
            scaleX *= sx;
            scaleY *= sy;
        }

        public override void Translate(float tx, float ty) {
            // The offset uses the factors current at the call. Example: after Scale(2, 2),
            // Translate(10, 0) moves the wrapped canvas by 20, as a scaled canvas would.
            canvas.Translate(tx * scaleX, ty * scaleY);
        }

        public override void SaveState() {
            // The factors are pushed here and popped by RestoreState, so a restore undoes any
            // Scale made since the matching save.
            scaleXStack.Push(scaleX);
            scaleYStack.Push(scaleY);
            canvas.SaveState();
        }

        public override void ResetState() {
            // Back to 1 without touching the stacks, so the saved entries remain for the
            // RestoreState calls that still pair with them.
            scaleX = 1;
            scaleY = 1;
            canvas.ResetState();
        }

        public override void RestoreState() {
            // A RestoreState with no matching SaveState pops an empty Stack, which throws
            // InvalidOperationException before the wrapped canvas is reached.
            scaleX = scaleXStack.Pop();
            scaleY = scaleYStack.Pop();
            canvas.RestoreState();
        }

        public override void SetShadow(EWSize aOffset, float aBlur, EWColor aColor, float aZoom) {
            // The offset scales per axis and the blur by Factor; aZoom passes unchanged.
            canvas.SetShadow(new EWSize(aOffset.Width * scaleX, aOffset.Height * scaleY), aBlur * Factor, aColor, aZoom);
        }

        public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize) {
            // A null pattern stays null and is passed on, while the stroke size is still scaled.
            float[] vPattern = null;
            if (aPattern != null) {
                vPattern = new float[aPattern.Length];
                for (int i = 0; i < aPattern.Length; i++) {
                    // Each dash length uses Factor, so scale (2, 2) turns {3, 3} into {6, 6}.
                    vPattern[i] = aPattern[i] * Factor;
                }
            }
            canvas.SetStrokeDashPattern(vPattern, aStrokeSize * Factor);
        }

        public override void SetToSystemFont() {
            canvas.SetToSystemFont();
        }

        public override void SetToBoldSystemFont() {
            canvas.SetToBoldSystemFont();
        }

        public override void StartFigure(object aFigure) {
            canvas.StartFigure(aFigure);
        }

        public override void EndFigure() {
            canvas.EndFigure();
        }

        public void SetBlur(float aRadius) {
            // When the wrapped canvas has no bitmap support, the blur is dropped without effect.
            if (bitmapCanvas != null) {
                bitmapCanvas.SetBlur(aRadius * Factor);
            }
        }

        /// <summary>
        /// A copy of aPath scaled by aPpu and then by the current factors.
        /// </summary>
        private EWPath ScaledPath(EWPath aPath, float aPpu) {
            // ppu and the scale combine into one transform, so the path is scaled in a single
            // pass.
            EWAffineTransformStack vScale = new EWAffineTransformStack();
            vScale.Scale(aPpu * scaleX, aPpu * scaleY);
            EWPath vResult = aPath.Clone();
            vResult.Transform(vScale);
            return vResult;
        }
    }
}
