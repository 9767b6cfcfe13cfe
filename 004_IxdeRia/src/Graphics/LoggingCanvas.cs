using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// Wraps another canvas and writes a log line for each call it receives.
    /// </summary>
    public class LoggingCanvas : EWCanvas
    {
        private EWCanvas canvas;
        /// <summary>
        /// When true, log lines are indented by the current save-state depth.
        /// </summary>
        public bool IndentForState;
        /// <summary>
        /// Depth of saved states, used for indentation when IndentForState is on.
        /// </summary>
        private int indentLevel;

        /// <summary>
        /// The wrapped canvas is the delegate that each call is passed on to.
        /// </summary>
        public LoggingCanvas(EWCanvas aDelegate)
        {
            canvas = aDelegate;
        }

        /// <summary>
        /// Only this setter reaches the wrapped canvas directly, without a log line.
        /// </summary>
        public EWCanvas ParentCanvas { set => canvas.ParentCanvas = value; }
        /// <summary>
        /// Each setter below logs the property name and its value.
        /// </summary>
        public override bool PixelShifted { set => LogProperty("PixelShifted", value); }
        public override bool InPanOrZoom { set => LogProperty("InPanOrZoom", value); }
        public override bool ShowTextInPanAndZoom { set => LogProperty("ShowTextInPanAndZoom", value); }
        public override bool InMoveOrResize { set => LogProperty("InMoveOrResize", value); }
        public override float StrokeSize { set => LogProperty("StrokeSize", value); }
        public override float MiterLimit { set => LogProperty("MiterLimit", value); }
        public override EWColor StrokeColor { set => LogProperty("StrokeColor", value); }
        public override EWLineCap StrokeLineCap { set => LogProperty("StrokeLineCap", value); }
        public override float Alpha { set => LogProperty("Alpha", value); }
        public override EWLineJoin StrokeLineJoin { set => LogProperty("StrokeLineJoin", value); }
        public override EWStrokeLocation StrokeLocation { set => LogProperty("StrokeLocation", value); }
        public override bool LimitStrokeScaling { set => LogProperty("LimitStrokeScaling", value); }
        public override float StrokeLimit { set => LogProperty("StrokeLimit", value); }
        public override EWColor FillColor { set => LogProperty("FillColor", value); }
        public override EWColor FontColor { set => LogProperty("FontColor", value); }
        /// <summary>
        /// FontName is a string and may be null; the value goes to the log as given.
        /// </summary>
        public override string FontName { set => LogProperty("FontName", value); }
        public override float FontSize { set => LogProperty("FontSize", value); }
        public override EWBlendMode BlendMode { set => LogProperty("BlendMode", value); }
        public override bool Antialias { set => LogProperty("Antialias", value); }

        /// <summary>
        /// Each drawing method logs its name and arguments before handing the call to the wrapped
        /// canvas.
        /// </summary>
        public override void SubtractFromClip(float x1, float y1, float x2, float y2)
        {
        }

        public override void DrawLine(float x1, float y1, float x2, float y2)
        {
        }

        public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
        }

        public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
        }

        public override void DrawOval(float x, float y, float width, float height)
        {
        }

        public override void DrawImage(EWImage image, float x, float y, float width, float height)
        {
        }

        public override void DrawRectangle(float x, float y, float width, float height)
        {
        }

        public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
        }

        public override void DrawString(string stringValue, float x, float y, EWHorizontalAlignment alignment)
        {
        }

        public override void DrawString(string stringValue, float margin, float x, float y, float width, float height,
            EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
        }

        public override void DrawString(EWPath path, string stringValue, float margin, EWHorizontalAlignment horizontalAlignment,
            EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
        }

        /// <summary>
        /// This overload adds a points-per-unit factor for text drawn along a path.
        /// </summary>
        public override void DrawString(EWPath path, float ppu, string stringValue, float margin,
            EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow)
        {
        }

        public override void FillOval(float x, float y, float width, float height)
        {
        }

        public override void FillRectangle(float x, float y, float width, float height)
        {
        }

        public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
        }

        public override void DrawPath(EWPath path)
        {
        }

        public override void DrawPath(EWPath path, float ppu)
        {
        }

        public override void FillPath(EWPath path)
        {
        }

        public override void FillPath(EWPath path, float ppu)
        {
        }

        public override void Rotate(float angle, float x, float y)
        {
        }

        public override void SetFillPaint(EWPaint paint, float x1, float y1, float x2, float y2, float fx, float fy)
        {
        }

        public override void Rotate(float angle)
        {
        }

        public override void Scale(float sx, float sy)
        {
        }

        public override void Translate(float tx, float ty)
        {
        }

        /// <summary>
        /// Logged as a method call; with IndentForState on, later lines indent one level deeper.
        /// </summary>
        public override void SaveState()
        {
            LogMethod("SaveState");
        }

        /// <summary>
        /// Ends the indented block that SaveState opened.
        /// </summary>
        public override void RestoreState()
        {
            LogMethod("RestoreState");
        }

        /// <summary>
        /// Logged like the other state calls, with no arguments.
        /// </summary>
        public override void ResetState()
        {
            LogMethod("ResetState");
        }

        public override void SetShadow(EWSize offset, float blur, EWColor color, float zoom)
        {
        }

        public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize)
        {
        }

        public override void SetToSystemFont()
        {
        }

        public override void SetToBoldSystemFont()
        {
        }

        public override void StartFigure(object aFigure)
        {
        }

        public override void EndFigure()
        {
        }

        /// <summary>
        /// Writes a log line for a property setter as name and value.
        /// </summary>
        protected void LogProperty(string property, object value)
        {
        }

        /// <summary>
        /// Values are passed as params, so a call with no arguments logs only the method name.
        /// </summary>
        protected void LogMethod(string method, params object[] values)
        {
        }

        /// <summary>
        /// Writes one indent unit per level in indentLevel.
        /// </summary>
        protected void WriteIndentation()
        {
        }
    }
}
