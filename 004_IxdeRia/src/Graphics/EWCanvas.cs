using System;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// The surface figures draw on. A renderer implements the abstract members; wrappers such as
    /// UnitsAwareCanvas, ScalingCanvas and LoggingCanvas pass each call on to the canvas they
    /// wrap. SaveState pushes the whole drawing state (transform, colours, line style, font,
    /// shadow, clip) and RestoreState pops it. Angles are in degrees.
    /// </summary>
    public abstract class EWCanvas
    {
        private float strokeSize = 1;
        private float miterLimit = 10;
        private EWColor strokeColor = new EWColor();

        /// <summary>
        /// The canvas this one draws through, if any.
        /// </summary>
        public virtual EWCanvas ParentCanvas { get; set; }

        /// <summary>
        /// The area the canvas shows, in its own pixels.
        /// </summary>
        public EWRectangle Bounds { get; set; } = new EWRectangle();

        public float Width { get { return Bounds.width; } }

        public float Height { get { return Bounds.height; } }

        public abstract bool PixelShifted { set; }
        public abstract bool InPanOrZoom { set; }
        public abstract bool ShowTextInPanAndZoom { set; }
        public abstract bool InMoveOrResize { set; }

        public virtual float StrokeSize { get { return strokeSize; } set { strokeSize = value; } }

        public virtual float MiterLimit { get { return miterLimit; } set { miterLimit = value; } }

        public virtual EWColor StrokeColor { get { return strokeColor; } set { strokeColor = value; } }

        public abstract EWLineCap StrokeLineCap { set; }
        public abstract float Alpha { set; }
        public abstract EWLineJoin StrokeLineJoin { set; }
        public abstract EWStrokeLocation StrokeLocation { set; }
        public abstract bool LimitStrokeScaling { set; }
        public abstract float StrokeLimit { set; }
        public abstract EWColor FillColor { set; }
        public abstract EWColor FontColor { set; }
        public abstract string FontName { set; }
        public abstract float FontSize { set; }
        public abstract EWBlendMode BlendMode { set; }
        public abstract bool Antialias { set; }

        /// <summary>
        /// Pixels per drawing unit of the current transform; a canvas without one answers 1.
        /// </summary>
        public virtual float ZoomRatio()
        {
            return 1;
        }

        /// <summary>
        /// Takes the rectangle from (x1, y1) to (x2, y2) out of the area drawn into.
        /// </summary>
        public abstract void SubtractFromClip(float x1, float y1, float x2, float y2);
        public abstract void DrawLine(float x1, float y1, float x2, float y2);
        public abstract void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle);
        public abstract void FillArc(float x, float y, float width, float height, float startAngle, float endAngle);
        public abstract void DrawOval(float x, float y, float width, float height);
        public abstract void DrawImage(EWImage image, float x, float y, float width, float height);
        public abstract void DrawRectangle(float x, float y, float width, float height);
        public abstract void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius);
        public abstract void DrawString(String value, float x, float y, EWHorizontalAlignment horizontalAlignment);

        /// <summary>
        /// Draws the text in the box at (x, y), inset by the margin.
        /// </summary>
        public abstract void DrawString(String value, float margin, float x, float y, float width, float height,
                                        EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment,
                                        EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS);

        /// <summary>
        /// Draws the text inside the outline of the path.
        /// </summary>
        public abstract void DrawString(EWPath path, String value, float margin, EWHorizontalAlignment horizontalAlignment,
                                        EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS);

        /// <summary>
        /// As the overload without ppu, for a path in drawing units: the path is scaled by ppu.
        /// </summary>
        public virtual void DrawString(EWPath path, float ppu, String value, float margin, EWHorizontalAlignment horizontalAlignment,
                                       EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
            DrawString(Scaled(path, ppu), value, margin * ppu, horizontalAlignment, verticalAlignment, textFlow);
        }

        public abstract void FillOval(float x, float y, float width, float height);
        public abstract void FillRectangle(float x, float y, float width, float height);
        public abstract void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius);
        public abstract void DrawPath(EWPath path);
        public abstract void FillPath(EWPath path);

        /// <summary>
        /// Draws a path given in drawing units, scaled by ppu.
        /// </summary>
        public virtual void DrawPath(EWPath path, float ppu)
        {
            DrawPath(Scaled(path, ppu));
        }

        public virtual void FillPath(EWPath path, float ppu)
        {
            FillPath(Scaled(path, ppu));
        }

        /// <summary>
        /// Turns what is drawn next by the given degrees about (x, y).
        /// </summary>
        public abstract void Rotate(float degrees, float x, float y);

        /// <summary>
        /// Fills with aPaint from (x1, y1) to (x2, y2), with its focus at (fx, fy).
        /// </summary>
        public abstract void SetFillPaint(EWPaint aPaint, float x1, float y1, float x2, float y2, float fx, float fy);
        public abstract void Rotate(float degrees);
        public abstract void Scale(float aXFactor, float aYFactor);
        public abstract void Translate(float tx, float ty);
        public abstract void SaveState();
        public abstract void RestoreState();

        /// <summary>
        /// Fills and strokes the shapes gathered since the last call, for a canvas that gathers
        /// them; the canvases here draw each shape as it is given, so none is left.
        /// </summary>
        public virtual void FillStroke()
        {
        }

        /// <summary>
        /// Returns the current state to the canvas's initial one; saved states stay saved.
        /// </summary>
        public virtual void ResetState()
        {
        }

        /// <summary>
        /// Shadows what is drawn next by aOffset with the given blur and colour; aZoom is the
        /// current zoom, for canvases that draw the shadow in pixels.
        /// </summary>
        public abstract void SetShadow(EWSize aOffset, float aBlur, EWColor aColor, float aZoom);
        public abstract void SetStrokeDashPattern(float[] aPattern, float aStrokeSize);
        public abstract void SetToSystemFont();
        public abstract void SetToBoldSystemFont();

        /// <summary>
        /// Brackets what one figure draws, for canvases that record figures.
        /// </summary>
        public abstract void StartFigure(object aFigure);
        public abstract void EndFigure();

        private static EWPath Scaled(EWPath aPath, float aPpu)
        {
            EWAffineTransformStack vScale = new EWAffineTransformStack();
            vScale.Scale(aPpu, aPpu);
            EWPath vResult = aPath.Clone();
            vResult.Transform(vScale);
            return vResult;
        }
    }
}
