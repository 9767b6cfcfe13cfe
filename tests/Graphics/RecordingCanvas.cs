/*
 * Turns drawing calls into a list of strings so a test can check the exact order and arguments of
 * what a renderer drew. Each override logs its name and a chosen subset of its arguments through
 * Log. StrokeSize alone also passes its value on to the base class. Nothing is drawn, and Calls
 * keeps growing for the life of the instance, so a test reads it after rendering and uses a new
 * canvas when it needs a fresh record.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using IxdeRia.Graphics;

namespace Program.Tests.Graphics
{
    /// <summary>A canvas that writes down each call it gets, as "Name(arg, arg...)".</summary>
    public class RecordingCanvas : EWCanvas
    {
        /// <summary>
        /// Public so a test can compare or clear it directly; there is one entry per call, setters
        /// included, kept in call order.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Floats use the invariant culture, so 1.5 is always logged as "1.5" whatever the
        /// machine's culture. Other arguments use their own ToString, and a null argument becomes
        /// an empty slot, so Log("FontName", null) gives "FontName()".
        /// </summary>
        private void Log(string aName, params object[] aArgs) =>
            Calls.Add(aName + "(" + string.Join(", ", aArgs.Select(a => a is float f ? f.ToString(CultureInfo.InvariantCulture) : a?.ToString())) + ")");

        /// <summary>
        /// These setter-only overrides log the assigned value and do not pass it on, so reading
        /// such a property afterwards returns whatever the base class holds.
        /// </summary>
        public override bool PixelShifted { set => Log("PixelShifted", value); }
        public override bool InPanOrZoom { set => Log("InPanOrZoom", value); }
        public override bool ShowTextInPanAndZoom { set => Log("ShowTextInPanAndZoom", value); }
        public override bool InMoveOrResize { set => Log("InMoveOrResize", value); }
        /// <summary>
        /// The one property that both logs and stores, so code that reads StrokeSize back after
        /// setting it sees the new value; setting 2.5 logs "StrokeSize(2.5)".
        /// </summary>
        public override float StrokeSize { get => base.StrokeSize; set { Log("StrokeSize", value); base.StrokeSize = value; } }
        public override EWLineCap StrokeLineCap { set => Log("StrokeLineCap", value); }
        public override float Alpha { set => Log("Alpha", value); }
        public override EWLineJoin StrokeLineJoin { set => Log("StrokeLineJoin", value); }
        public override EWStrokeLocation StrokeLocation { set => Log("StrokeLocation", value); }
        public override bool LimitStrokeScaling { set => Log("LimitStrokeScaling", value); }
        public override float StrokeLimit { set => Log("StrokeLimit", value); }
        public override EWColor FillColor { set => Log("FillColor", value); }
        public override EWColor FontColor { set => Log("FontColor", value); }
        public override string FontName { set => Log("FontName", value); }
        public override float FontSize { set => Log("FontSize", value); }
        public override EWBlendMode BlendMode { set => Log("BlendMode", value); }
        public override bool Antialias { set => Log("Antialias", value); }
        public override void SubtractFromClip(float x1, float y1, float x2, float y2) => Log("SubtractFromClip", x1, y1, x2, y2);
        public override void DrawLine(float x1, float y1, float x2, float y2) => Log("DrawLine", x1, y1, x2, y2);
        public override void DrawArc(float x, float y, float w, float h, float a0, float a1) => Log("DrawArc", x, y, w, h, a0, a1);
        public override void FillArc(float x, float y, float w, float h, float a0, float a1) => Log("FillArc", x, y, w, h, a0, a1);
        public override void DrawOval(float x, float y, float w, float h) => Log("DrawOval", x, y, w, h);
        /// <summary>
        /// The image object is left out of the record; only where it is placed is logged.
        /// </summary>
        public override void DrawImage(EWImage image, float x, float y, float w, float h) => Log("DrawImage", x, y, w, h);
        public override void DrawRectangle(float x, float y, float w, float h) => Log("DrawRectangle", x, y, w, h);
        public override void DrawRoundedRectangle(float x, float y, float w, float h, float r) => Log("DrawRoundedRectangle", x, y, w, h, r);
        public override void DrawString(string v, float x, float y, EWHorizontalAlignment a) => Log("DrawString", v, x, y, a);
        /// <summary>
        /// Logs the text, m and the box; both alignments and the text flow are dropped, so calls
        /// that differ only in those log the same line.
        /// </summary>
        public override void DrawString(string v, float m, float x, float y, float w, float h, EWHorizontalAlignment ha, EWVerticalAlignment va,
                                        EWTextFlow f = EWTextFlow.CLIP_BOUNDS) => Log("DrawString", v, m, x, y, w, h);
        /// <summary>
        /// A path is recorded only by its Bounds, here and in DrawPath and FillPath, so two
        /// different paths with the same box log identically.
        /// </summary>
        public override void DrawString(EWPath p, string v, float m, EWHorizontalAlignment ha, EWVerticalAlignment va,
                                        EWTextFlow f = EWTextFlow.CLIP_BOUNDS) => Log("DrawString", p.Bounds, v, m);
        public override void FillOval(float x, float y, float w, float h) => Log("FillOval", x, y, w, h);
        public override void FillRectangle(float x, float y, float w, float h) => Log("FillRectangle", x, y, w, h);
        public override void FillRoundedRectangle(float x, float y, float w, float h, float r) => Log("FillRoundedRectangle", x, y, w, h, r);
        public override void DrawPath(EWPath p) => Log("DrawPath", p.Bounds);
        public override void FillPath(EWPath p) => Log("FillPath", p.Bounds);
        public override void Rotate(float d, float x, float y) => Log("Rotate", d, x, y);
        /// <summary>
        /// The paint object is not logged, only the six coordinates.
        /// </summary>
        public override void SetFillPaint(EWPaint p, float x1, float y1, float x2, float y2, float fx, float fy) => Log("SetFillPaint", x1, y1, x2, y2, fx, fy);
        public override void Rotate(float d) => Log("Rotate", d);
        public override void Scale(float sx, float sy) => Log("Scale", sx, sy);
        public override void Translate(float tx, float ty) => Log("Translate", tx, ty);
        public override void SaveState() => Log("SaveState");
        public override void RestoreState() => Log("RestoreState");
        /// <summary>
        /// The offset is split into width and height, and the colour is not logged.
        /// </summary>
        public override void SetShadow(EWSize o, float b, EWColor c, float z) => Log("SetShadow", o.Width, o.Height, b, z);
        /// <summary>
        /// The dash pattern is joined into a single space-separated argument, so a pattern {4, 2}
        /// with s 0 logs "SetStrokeDashPattern(4 2, 0)".
        /// </summary>
        public override void SetStrokeDashPattern(float[] p, float s) => Log("SetStrokeDashPattern", string.Join(" ", p), s);
        public override void SetToSystemFont() => Log("SetToSystemFont");
        public override void SetToBoldSystemFont() => Log("SetToBoldSystemFont");
        public override void StartFigure(object f) => Log("StartFigure", f);
        public override void EndFigure() => Log("EndFigure");
    }
}
