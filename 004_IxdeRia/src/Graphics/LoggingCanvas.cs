/*
 * Wraps another canvas and writes a console line for each state change and drawing call before
 * passing it on unchanged, so the wrapped canvas draws just what it would alone. Property setters
 * print "Name = value" and methods print "Name(arg1, arg2, ...)", both after the same indentation
 * step. With IndentForState on, each SaveState deepens the indent by two spaces and each
 * RestoreState takes it back, so the log shows how calls nest between saves and restores. Getters
 * and the ParentCanvas setter pass through without logging.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Graphics
{
    public class LoggingCanvas : EWCanvas
    {
        /// <summary>
        /// The wrapped canvas; every override here forwards to the same member of it with the same
        /// arguments.
        /// </summary>
        private EWCanvas canvas;
        /// <summary>
        /// A public field read on each log line; turning it on partway through a drawing indents by
        /// the depth counted so far, because indentLevel counts either way.
        /// </summary>
        public bool IndentForState;
        /// <summary>
        /// Number of SaveState calls not yet matched by RestoreState; it changes whether or not
        /// indenting is on. Calls must pair: a RestoreState with no earlier SaveState makes it
        /// negative, and with IndentForState on the next log line then throws
        /// ArgumentOutOfRangeException from new string.
        /// </summary>
        private int indentLevel;

        public LoggingCanvas(EWCanvas aDelegate)
        {
            canvas = aDelegate;
        }

        /// <summary>
        /// Setting the parent is forwarded without a log line, unlike the other setters.
        /// </summary>
        public override EWCanvas ParentCanvas { set => canvas.ParentCanvas = value; }
        /// <summary>
        /// Each setter below logs the property name and its value, then sets it on the wrapped
        /// canvas.
        /// </summary>
        public override bool PixelShifted { set { LogProperty("PixelShifted", value); canvas.PixelShifted = value; } }
        public override bool InPanOrZoom { set { LogProperty("InPanOrZoom", value); canvas.InPanOrZoom = value; } }
        public override bool ShowTextInPanAndZoom { set { LogProperty("ShowTextInPanAndZoom", value); canvas.ShowTextInPanAndZoom = value; } }
        public override bool InMoveOrResize { set { LogProperty("InMoveOrResize", value); canvas.InMoveOrResize = value; } }
        /// <summary>
        /// The getters of StrokeSize, MiterLimit and StrokeColor read straight from the wrapped
        /// canvas and log nothing.
        /// </summary>
        public override float StrokeSize { get { return canvas.StrokeSize; } set { LogProperty("StrokeSize", value); canvas.StrokeSize = value; } }
        public override float MiterLimit { get { return canvas.MiterLimit; } set { LogProperty("MiterLimit", value); canvas.MiterLimit = value; } }
        public override EWColor StrokeColor { get { return canvas.StrokeColor; } set { LogProperty("StrokeColor", value); canvas.StrokeColor = value; } }
        public override EWLineCap StrokeLineCap { set { LogProperty("StrokeLineCap", value); canvas.StrokeLineCap = value; } }
        public override float Alpha { set { LogProperty("Alpha", value); canvas.Alpha = value; } }
        public override EWLineJoin StrokeLineJoin { set { LogProperty("StrokeLineJoin", value); canvas.StrokeLineJoin = value; } }
        public override EWStrokeLocation StrokeLocation { set { LogProperty("StrokeLocation", value); canvas.StrokeLocation = value; } }
        public override bool LimitStrokeScaling { set { LogProperty("LimitStrokeScaling", value); canvas.LimitStrokeScaling = value; } }
        public override float StrokeLimit { set { LogProperty("StrokeLimit", value); canvas.StrokeLimit = value; } }
        public override EWColor FillColor { set { LogProperty("FillColor", value); canvas.FillColor = value; } }
        public override EWColor FontColor { set { LogProperty("FontColor", value); canvas.FontColor = value; } }
        public override string FontName { set { LogProperty("FontName", value); canvas.FontName = value; } }
        public override float FontSize { set { LogProperty("FontSize", value); canvas.FontSize = value; } }
        public override EWBlendMode BlendMode { set { LogProperty("BlendMode", value); canvas.BlendMode = value; } }
        public override bool Antialias { set { LogProperty("Antialias", value); canvas.Antialias = value; } }

        /// <summary>
        /// Example: SubtractFromClip(0, 0, 10, 5) prints "SubtractFromClip(0, 0, 10, 5)" before the
        /// wrapped canvas changes its clip.
        /// </summary>
        public override void SubtractFromClip(float x1, float y1, float x2, float y2)
        {
            LogMethod("SubtractFromClip", x1, y1, x2, y2);
            canvas.SubtractFromClip(x1, y1, x2, y2);
        }

        public override void DrawLine(float x1, float y1, float x2, float y2)
        {
            LogMethod("DrawLine", x1, y1, x2, y2);
            canvas.DrawLine(x1, y1, x2, y2);
        }

        public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
            LogMethod("DrawArc", x, y, width, height, startAngle, endAngle);
            canvas.DrawArc(x, y, width, height, startAngle, endAngle);
        }

        public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
            LogMethod("FillArc", x, y, width, height, startAngle, endAngle);
            canvas.FillArc(x, y, width, height, startAngle, endAngle);
        }

        public override void DrawOval(float x, float y, float width, float height)
        {
            LogMethod("DrawOval", x, y, width, height);
            canvas.DrawOval(x, y, width, height);
        }

        /// <summary>
        /// The image is printed through its ToString, so the log shows whatever that returns, not
        /// the pixels.
        /// </summary>
        public override void DrawImage(EWImage image, float x, float y, float width, float height)
        {
            LogMethod("DrawImage", image, x, y, width, height);
            canvas.DrawImage(image, x, y, width, height);
        }

        public override void DrawRectangle(float x, float y, float width, float height)
        {
            LogMethod("DrawRectangle", x, y, width, height);
            canvas.DrawRectangle(x, y, width, height);
        }

        public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
            LogMethod("DrawRoundedRectangle", x, y, width, height, cornerRadius);
            canvas.DrawRoundedRectangle(x, y, width, height, cornerRadius);
        }

        /// <summary>
        /// The four DrawString overloads all log under the one name "DrawString"; the number of
        /// arguments tells them apart in the log.
        /// </summary>
        public override void DrawString(string stringValue, float x, float y, EWHorizontalAlignment alignment)
        {
            LogMethod("DrawString", stringValue, x, y, alignment);
            canvas.DrawString(stringValue, x, y, alignment);
        }

        /// <summary>
        /// The textFlow this method receives, passed or defaulted, is the one logged and forwarded.
        /// </summary>
        public override void DrawString(string stringValue, float margin, float x, float y, float width, float height,
            EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
            LogMethod("DrawString", stringValue, margin, x, y, width, height, horizontalAlignment, verticalAlignment, textFlow);
            canvas.DrawString(stringValue, margin, x, y, width, height, horizontalAlignment, verticalAlignment, textFlow);
        }

        public override void DrawString(EWPath path, string stringValue, float margin, EWHorizontalAlignment horizontalAlignment,
            EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
            LogMethod("DrawString", path, stringValue, margin, horizontalAlignment, verticalAlignment, textFlow);
            canvas.DrawString(path, stringValue, margin, horizontalAlignment, verticalAlignment, textFlow);
        }

        /// <summary>
        /// This overload has no default for textFlow, so every caller passes one.
        /// </summary>
        public override void DrawString(EWPath path, float ppu, string stringValue, float margin,
            EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow)
        {
            LogMethod("DrawString", path, ppu, stringValue, margin, horizontalAlignment, verticalAlignment, textFlow);
            canvas.DrawString(path, ppu, stringValue, margin, horizontalAlignment, verticalAlignment, textFlow);
        }

        public override void FillOval(float x, float y, float width, float height)
        {
            LogMethod("FillOval", x, y, width, height);
            canvas.FillOval(x, y, width, height);
        }

        public override void FillRectangle(float x, float y, float width, float height)
        {
            LogMethod("FillRectangle", x, y, width, height);
            canvas.FillRectangle(x, y, width, height);
        }

        public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
            LogMethod("FillRoundedRectangle", x, y, width, height, cornerRadius);
            canvas.FillRoundedRectangle(x, y, width, height, cornerRadius);
        }

        /// <summary>
        /// Paths are logged through their ToString, and the path itself is forwarded untouched.
        /// </summary>
        public override void DrawPath(EWPath path)
        {
            LogMethod("DrawPath", path);
            canvas.DrawPath(path);
        }

        public override void DrawPath(EWPath path, float ppu)
        {
            LogMethod("DrawPath", path, ppu);
            canvas.DrawPath(path, ppu);
        }

        public override void FillPath(EWPath path)
        {
            LogMethod("FillPath", path);
            canvas.FillPath(path);
        }

        public override void FillPath(EWPath path, float ppu)
        {
            LogMethod("FillPath", path, ppu);
            canvas.FillPath(path, ppu);
        }

        /// <summary>
        /// Rotate about a point and plain Rotate log under one name and differ only in argument
        /// count.
        /// </summary>
        public override void Rotate(float angle, float x, float y)
        {
            LogMethod("Rotate", angle, x, y);
            canvas.Rotate(angle, x, y);
        }

        public override void SetFillPaint(EWPaint paint, float x1, float y1, float x2, float y2, float fx, float fy)
        {
            LogMethod("SetFillPaint", paint, x1, y1, x2, y2, fx, fy);
            canvas.SetFillPaint(paint, x1, y1, x2, y2, fx, fy);
        }

        public override void Rotate(float angle)
        {
            LogMethod("Rotate", angle);
            canvas.Rotate(angle);
        }

        /// <summary>
        /// Scale and Translate are logged and forwarded as given; this wrapper keeps no transform
        /// of its own.
        /// </summary>
        public override void Scale(float sx, float sy)
        {
            LogMethod("Scale", sx, sy);
            canvas.Scale(sx, sy);
        }

        public override void Translate(float tx, float ty)
        {
            LogMethod("Translate", tx, ty);
            canvas.Translate(tx, ty);
        }

        /// <summary>
        /// The line is printed before indentLevel rises, so SaveState appears at its caller's depth
        /// and the calls after it one step deeper. Example: SaveState, DrawLine, RestoreState print
        /// at indents of 0, 2 and 0 spaces.
        /// </summary>
        public override void SaveState()
        {
            LogMethod("SaveState");
            indentLevel++;
            canvas.SaveState();
        }

        /// <summary>
        /// Decrements before logging, so RestoreState prints at the same depth as its matching
        /// SaveState.
        /// </summary>
        public override void RestoreState()
        {
            indentLevel--;
            LogMethod("RestoreState");
            canvas.RestoreState();
        }

        /// <summary>
        /// ResetState leaves indentLevel as it is, so the indent still counts pending saves.
        /// </summary>
        public override void ResetState()
        {
            LogMethod("ResetState");
            canvas.ResetState();
        }

        public override void SetShadow(EWSize offset, float blur, EWColor color, float zoom)
        {
            LogMethod("SetShadow", offset, blur, color, zoom);
            canvas.SetShadow(offset, blur, color, zoom);
        }

        /// <summary>
        /// string.Join prints the array through its ToString, which shows the type name and not the
        /// numbers. Example: a size of 2 logs "SetStrokeDashPattern(System.Single[], 2)", and a
        /// null pattern shows as empty text before the comma.
        /// </summary>
        public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize)
        {
            LogMethod("SetStrokeDashPattern", aPattern, aStrokeSize);
            canvas.SetStrokeDashPattern(aPattern, aStrokeSize);
        }

        public override void SetToSystemFont()
        {
            LogMethod("SetToSystemFont");
            canvas.SetToSystemFont();
        }

        public override void SetToBoldSystemFont()
        {
            LogMethod("SetToBoldSystemFont");
            canvas.SetToBoldSystemFont();
        }

        /// <summary>
        /// StartFigure and EndFigure log like the other methods but leave the indent alone; only
        /// SaveState and RestoreState change it.
        /// </summary>
        public override void StartFigure(object aFigure)
        {
            LogMethod("StartFigure", aFigure);
            canvas.StartFigure(aFigure);
        }

        public override void EndFigure()
        {
            LogMethod("EndFigure");
            canvas.EndFigure();
        }

        /// <summary>
        /// Example: setting StrokeSize to 2 prints "StrokeSize = 2"; a null value, such as a null
        /// FontName, prints "FontName = ", because string concatenation turns null into empty text.
        /// </summary>
        protected void LogProperty(string property, object value)
        {
            WriteIndentation();
            Console.WriteLine(property + " = " + value);
        }

        /// <summary>
        /// values is the params array, so a call with no arguments prints "SaveState()", and a null
        /// argument shows as empty text between commas. Numbers use the current culture, so 0.5 may
        /// print as "0,5" and blur the separators.
        /// </summary>
        protected void LogMethod(string method, params object[] values)
        {
            WriteIndentation();
            Console.WriteLine(method + "(" + string.Join(", ", values) + ")");
        }

        protected void WriteIndentation()
        {
            if (IndentForState)
            {
                // Two spaces per open SaveState: with indentLevel 3, six spaces come first.
                // Console.Write keeps them on the same line as the WriteLine that follows.
                Console.Write(new string(' ', 2 * indentLevel));
            }
        }
    }
}
