using Meltetix.Extension.Enumerables;
using Meltetix.Extension.Persistence;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Stroke setters and persistence for stroked figures.
    /// </summary>
    public static class StrokedMixin
    {
        /// <summary>
        /// Size and colour changes invalidate both layers.
        /// </summary>
        public static void SetStrokeSize(this Stroked aTarget, float aSize)
        {
            aTarget.StrokeSize = aSize;
            aTarget.Invalidate();
        }

        /// <summary>
        /// Creates a new stroke object that carries only the miter limit.
        /// </summary>
        public static void SetMiterLimit(this Stroked aTarget, float aMiterLimit)
        {
            aTarget.MiterLimit = aMiterLimit;
            DrawingStroke drawingStroke = new DrawingStroke();
            drawingStroke.MiterLimit = aMiterLimit;
            aTarget.DrawingStroke = drawingStroke;
        }
 
        /// <summary>
        /// Rebuilds the stroke object from the dash pattern.
        /// </summary>
        public static void SetStrokeDashPattern(this Stroked aTarget, float[] aDashPattern)
        {
            aTarget.StrokeDashPattern = aDashPattern;
            aTarget.DrawingStroke = new DrawingStroke(aDashPattern);
        }
 
        public static void SetStrokeColor(this Stroked aTarget, EWColor aColor)
        {
            aTarget.StrokeColor = aColor;
            aTarget.Invalidate();
        }
 
        public static void SetStrokeLineCap(this Stroked aTarget, EWLineCap aLineCap)
        {
            aTarget.LineCap = aLineCap;
            DrawingStroke drawingStroke = new DrawingStroke();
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
        /// The colour is written first and has no key of its own. Enums are stored as integers.
        /// </summary>
        public static void WriteStrokeAttributes(this Stroked aTarget, PersistenceOutput aOutput)
        {
            aTarget.StrokeColor.Write(aOutput);
            aOutput.WriteFloat("StrokeSize", aTarget.StrokeSize);
            aOutput.WriteInt("LineCap", (int)aTarget.LineCap);
            aOutput.WriteInt("LineJoin", (int)aTarget.LineJoin);
            aOutput.WriteFloat("MiterLimit", aTarget.MiterLimit);
            aOutput.WriteFloatArray("StrokeDashPattern", aTarget.StrokeDashPattern);
            aOutput.WriteBool("StrokeVisible", aTarget.StrokeVisible);
        }
 
        /// <summary>
        /// Reads the colour into a new object so it shares no state with the old value.
        /// </summary>
        public static void ReadStrokeAttributes(this Stroked aTarget, PersistenceInput aInput)
        {
            EWColor tempStrokeColor = new EWColor();
            tempStrokeColor.Read(aInput);
            aTarget.StrokeColor = tempStrokeColor;

            aTarget.StrokeSize = aInput.ReadFloat("StrokeSize");
            aTarget.LineCap = (EWLineCap)aInput.ReadInt("LineCap");
            aTarget.LineJoin = (EWLineJoin)aInput.ReadInt("LineJoin");
            aTarget.MiterLimit = aInput.ReadFloat("MiterLimit");
            aTarget.StrokeDashPattern = aInput.ReadFloatArray("StrokeDashPattern");
            aTarget.StrokeVisible = aInput.ReadBool("StrokeVisible");
        }
 
        /// <summary>
        /// The colour is copied into the target's existing object. The dash array is shared by
        /// reference, not copied.
        /// </summary>
        public static void CopyStrokeAttributesFrom(this Stroked aTarget, Stroked aSource)
        {
            aTarget.StrokeColor.Copy(aSource.StrokeColor);
            aTarget.StrokeSize = aSource.StrokeSize;
            aTarget.LineCap = aSource.LineCap;
            aTarget.LineJoin = aSource.LineJoin;
            aTarget.MiterLimit = aSource.MiterLimit;
            aTarget.StrokeDashPattern = aSource.StrokeDashPattern;
            aTarget.StrokeVisible = aSource.StrokeVisible;
        }
    }
}
