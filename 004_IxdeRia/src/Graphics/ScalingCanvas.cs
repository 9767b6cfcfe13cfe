using IxdeRia.Core;
using System.Collections.Generic;
using IxdeRia.Graphics;

namespace IxdeRia.Graphics {
    /// <summary>
    /// Wraps another canvas, forwarding drawing calls to it with coordinates scaled by the current
    /// factors.
    /// </summary>
    public class ScalingCanvas : EWCanvas, EWBitmapCanvas {
        private readonly EWCanvas canvas;
        private readonly EWBitmapCanvas bitmapCanvas;

        /// <summary>
        /// Scale factors are pushed by SaveState and popped by RestoreState, so the two stacks must
        /// stay the same depth.
        /// </summary>
        private readonly Stack<float> scaleXStack = new Stack<float>();
        private readonly Stack<float> scaleYStack = new Stack<float>();

        /// <summary>
        /// Current horizontal scale factor applied to coordinates and sizes before forwarding.
        /// </summary>
        private float scaleX;
        private float scaleY;

        /// <summary>
        /// The wrapped canvas is the delegate that receives every scaled call.
        /// </summary>
        public ScalingCanvas(EWCanvas aDelegate) {
            
        }

        /// <summary>
        /// The setters below carry state to the wrapped canvas; size-like values such as StrokeSize
        /// and FontSize are subject to the current scale.
        /// </summary>
        public override bool PixelShifted { set { } }
        public EWCanvas ParentCanvas { get; }
        public override bool InPanOrZoom { set { } }
        public override bool ShowTextInPanAndZoom { set { } }
        public override bool InMoveOrResize { set { } }
        public override float StrokeSize { set { } }
        public override float MiterLimit { set { } }
        public override EWColor StrokeColor { set { } }
        public override EWLineCap StrokeLineCap { set { } }
        public override float Alpha { set { } }
        public override EWLineJoin StrokeLineJoin { set { } }
        public override EWStrokeLocation StrokeLocation { set { } }
        public override bool LimitStrokeScaling { set { } }
        public override float StrokeLimit { set { } }
        public override EWColor FillColor { set { } }
        public override EWColor FontColor { set { } }
        public override string FontName { set { } }
        public override float FontSize { set { } }
        public override EWBlendMode BlendMode { set { } }
        public override bool Antialias { set { } }

        public override void SubtractFromClip(float x1, float y1, float x2, float y2) {
        }

        /// <summary>
        /// Both end points are scaled with the same factors, so a line keeps its direction when the
        /// scale is uniform.
        /// </summary>
        public override void DrawLine(float x1, float y1, float x2, float y2) {
        }

        public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle) {
        }

        public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle) {
        }

        public override void DrawOval(float x, float y, float width, float height) {
        }

        public override void DrawImage(EWImage image, float x, float y, float width, float height) {
        }

        /// <summary>
        /// Position and size are both scaled; with scaleX 2 and scaleY 3, a 10 by 10 rectangle at
        /// (1,1) becomes 20 by 30 at (2,3).
        /// </summary>
        public override void DrawRectangle(float x, float y, float width, float height) {
        }

        public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius) {
        }

        public override void DrawString(string value, float x, float y, EWHorizontalAlignment horizontalAlignment) {
        }

        public override void DrawString(string value, float margin, float x, float y, float width, float height,
            EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment,
            EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS) {
        }

        public override void DrawString(EWPath path, string value, float margin, EWHorizontalAlignment horizontalAlignment,
            EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS) {
        }

        public override void FillOval(float x, float y, float width, float height) {
        }

        public override void FillRectangle(float x, float y, float width, float height) {
        }

        public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius) {
        }

        public override void DrawPath(EWPath path) {
        }

        public override void FillPath(EWPath path) {
        }

        /// <summary>
        /// The ppu overloads take a points-per-unit factor alongside the path.
        /// </summary>
        public override void DrawPath(EWPath path, float ppu) {
        }

        public override void FillPath(EWPath path, float ppu) {
        }

        public override void Rotate(float degrees, float x, float y) {
        }

        public override void SetFillPaint(EWPaint aPaint, float x1, float y1, float x2, float y2, float fx, float fy) {
        }

        public override void Rotate(float degrees) {
        }

        /// <summary>
        /// Scale multiplies into the current factors, so calling Scale(2,2) twice gives a total
        /// factor of 4.
        /// </summary>
        public override void Scale(float sx, float sy) {
        }

        public override void Translate(float tx, float ty) {
        }

        /// <summary>
        /// SaveState, RestoreState and ResetState keep the scale stacks aligned with the wrapped
        /// canvas's own state stack.
        /// </summary>
        public override void SaveState() {
        }

        public override void ResetState() {
        }

        /// <summary>
        /// A RestoreState without a matching SaveState would pop an empty stack.
        /// </summary>
        public override void RestoreState() {
        }

        public override void SetShadow(EWSize aOffset, float aBlur, EWColor aColor, float aZoom) {
        }

        public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize) {
        }

        public override void SetToSystemFont() {
        }

        public override void SetToBoldSystemFont() {
        }

        public override void StartFigure(object aFigure) {
        }

        public override void EndFigure() {
        }

        /// <summary>
        /// Only available because this class also implements the bitmap canvas interface.
        /// </summary>
        public void SetBlur(float aRadius) {
        }
    }
}
