using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Setters and persistence for fill attributes. Each setter repaints only the background.
    /// </summary>
    public static class FilledMixin
    {
        /// <summary>
        /// Marks an unset fill point. Points equal to it are written as the default value.
        /// </summary>
        public static EWImmutablePoint emptyPoint = new EWImmutablePoint(-1, -1);

        public static void SetFillAngle(this Filled aTarget, float aAngle)
        {
            aTarget.FillAngle = aAngle;
            aTarget.InvalidateBackground();
        }

        public static void SetFillStartPoint(this Filled aTarget, EWImmutablePoint aPoint)
        {
            aTarget.FillStartPoint = aPoint;
            aTarget.InvalidateBackground();
        }

        public static void SetFillEndPoint(this Filled aTarget, EWImmutablePoint aPoint)
        {
            aTarget.FillEndPoint = aPoint;
            aTarget.InvalidateBackground();
        }

        public static void SetFillColor(this Filled aTarget, EWColor aColor)
        {
            aTarget.FillColor = aColor;
            aTarget.InvalidateBackground();
        }

        public static void SetFillPaint(this Filled aTarget, EWPaint aPaint)
        {
            aTarget.FillPaint = aPaint;
            aTarget.InvalidateBackground();
        }

        public static void SetFillVisible(this Filled aTarget, bool aValue)
        {
            aTarget.FillVisible = aValue;
            aTarget.InvalidateBackground();
        }

        /// <summary>
        /// The keys here have to match the keys in ReadFillAttributes. An unset point is written as
        /// emptyPoint.
        /// </summary>
        public static void WriteFillAttributes(this Filled aTarget, PersistenceOutput aOutput)
        {
            aOutput.Write("FillPaint", aTarget.FillPaint);
            aOutput.Write("FillAngle", aTarget.FillAngle);
            aOutput.Write("FillStartPoint", aTarget.FillStartPoint ?? emptyPoint);
            aOutput.Write("FillEndPoint", aTarget.FillEndPoint ?? emptyPoint);
            aOutput.Write("FillVisible", aTarget.FillVisible);
        }

        public static void ReadFillAttributes(this Filled aTarget, PersistenceInput aInput)
        {
            // The paint read is a new object, so the loaded value does not share state with an
            // existing one.
            aTarget.FillPaint = aInput.Paint("FillPaint");
            aTarget.FillAngle = aInput.Float("FillAngle");
            aTarget.FillStartPoint = aInput.Point("FillStartPoint");
            aTarget.FillEndPoint = aInput.Point("FillEndPoint");
            aTarget.FillVisible = aInput.Boolean("FillVisible");
        }

        /// <summary>
        /// The paint is the source's own object, shared rather than copied. The points are assigned
        /// directly.
        /// </summary>
        public static void CopyFillAttributesFrom(this Filled aTarget, Filled aSource)
        {
            aTarget.FillPaint = aSource.FillPaint;
            aTarget.FillAngle = aSource.FillAngle;
            aTarget.FillStartPoint = aSource.FillStartPoint;
            aTarget.FillEndPoint = aSource.FillEndPoint;
            aTarget.FillVisible = aSource.FillVisible;
        }
    }
}
