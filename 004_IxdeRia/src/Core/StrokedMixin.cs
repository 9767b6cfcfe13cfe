/*
 * Stroke setters, plus writing, reading and copying of stroke values, for a stroked figure. Width,
 * colour and join changes call Invalidate, and visibility invalidates only the background. Dash
 * pattern, miter limit and line cap instead rebuild the figure's DrawingStroke from the current
 * dash pattern and miter limit.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public static class StrokedMixin
    {
        public static void SetStrokeSize(this Stroked aTarget, float aSize)
        {
            aTarget.StrokeSize = aSize;
            aTarget.Invalidate();
        }

        /// <summary>
        /// Creates a new stroke object that carries the dash pattern and the miter limit.
        /// </summary>
        public static void SetMiterLimit(this Stroked aTarget, float aMiterLimit)
        {
            aTarget.MiterLimit = aMiterLimit;
            // With no dash pattern the default DrawingStroke constructor is used; either way the
            // new miter limit goes on the fresh object.
            DrawingStroke drawingStroke = aTarget.StrokeDashPattern != null ? new DrawingStroke(aTarget.StrokeDashPattern) : new DrawingStroke();
            drawingStroke.MiterLimit = aMiterLimit;
            aTarget.DrawingStroke = drawingStroke;
        }
 
        /// <summary>
        /// Rebuilds the stroke object from the dash pattern and the miter limit.
        /// </summary>
        public static void SetStrokeDashPattern(this Stroked aTarget, float[] aDashPattern)
        {
            // The pattern is stored first, and the new stroke keeps the current MiterLimit; a null
            // pattern goes to the DrawingStroke constructor as it is.
            aTarget.StrokeDashPattern = aDashPattern;
            aTarget.DrawingStroke = new DrawingStroke(aDashPattern) { MiterLimit = aTarget.MiterLimit };
        }
 
        public static void SetStrokeColor(this Stroked aTarget, EWColor aColor)
        {
            aTarget.StrokeColor = aColor;
            aTarget.Invalidate();
        }
 
        public static void SetStrokeLineCap(this Stroked aTarget, EWLineCap aLineCap)
        {
            aTarget.LineCap = aLineCap;
            // The cap itself is not put on the stroke object; the stroke is rebuilt from the dash
            // pattern and miter limit just as in SetMiterLimit.
            DrawingStroke drawingStroke = aTarget.StrokeDashPattern != null ? new DrawingStroke(aTarget.StrokeDashPattern) : new DrawingStroke();
            drawingStroke.MiterLimit = aTarget.MiterLimit;
            aTarget.DrawingStroke = drawingStroke;
        }
 
        public static void SetStrokeLineJoin(this Stroked aTarget, EWLineJoin aLineJoin)
        {
            aTarget.LineJoin = aLineJoin;
            aTarget.Invalidate();
        }
 
        public static void SetStrokeVisible(this Stroked aTarget, bool aValue)
        {
            aTarget.StrokeVisible = aValue;
            aTarget.InvalidateBackground();
        }

        /// <summary>
        /// Enums are stored as integers.
        /// </summary>
        public static void WriteStrokeAttributes(this Stroked aTarget, PersistenceOutput aOutput)
        {
            aOutput.Write("StrokeColor", aTarget.StrokeColor);
            aOutput.Write("StrokeSize", aTarget.StrokeSize);
            aOutput.Write("LineCap", (int)aTarget.LineCap);
            aOutput.Write("LineJoin", (int)aTarget.LineJoin);
            aOutput.Write("MiterLimit", aTarget.MiterLimit);
            // A null pattern is written as an empty array, so this key is always written.
            aOutput.Write("StrokeDashPattern", aTarget.StrokeDashPattern ?? new float[0]);
            aOutput.Write("StrokeVisible", aTarget.StrokeVisible);
        }
 
        public static void ReadStrokeAttributes(this Stroked aTarget, PersistenceInput aInput)
        {
            // Assigns the properties directly, so DrawingStroke is not rebuilt and nothing is
            // invalidated.
            aTarget.StrokeColor = aInput.Color("StrokeColor");

            aTarget.StrokeSize = aInput.Float("StrokeSize");
            // The integers are cast back to the enums; a number with no matching member still
            // casts without error.
            aTarget.LineCap = (EWLineCap)aInput.Int("LineCap");
            aTarget.LineJoin = (EWLineJoin)aInput.Int("LineJoin");
            aTarget.MiterLimit = aInput.Float("MiterLimit");
            aTarget.StrokeDashPattern = aInput.FloatArray("StrokeDashPattern");
            aTarget.StrokeVisible = aInput.Boolean("StrokeVisible");
        }
 
        public static void CopyStrokeAttributesFrom(this Stroked aTarget, Stroked aSource)
        {
            // Copies into the target's existing colour object, which must not be null.
            aTarget.StrokeColor.Copy(aSource.StrokeColor);
            aTarget.StrokeSize = aSource.StrokeSize;
            aTarget.LineCap = aSource.LineCap;
            aTarget.LineJoin = aSource.LineJoin;
            aTarget.MiterLimit = aSource.MiterLimit;
            // Arrays are reference types, so both figures now hold the same dash pattern array.
            aTarget.StrokeDashPattern = aSource.StrokeDashPattern;
            aTarget.StrokeVisible = aSource.StrokeVisible;
        }
    }
}
