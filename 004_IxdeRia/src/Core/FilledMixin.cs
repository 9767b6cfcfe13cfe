using Meltetix.Extension.Persistence;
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
        /// The write order here has to match the read order in ReadFillAttributes. The paint comes
        /// first and has no key of its own.
        /// </summary>
        public static void WriteFillAttributes(this Filled aTarget, PersistenceOutput aOutput)
        {
            aTarget.FillPaint.Write(aOutput);
            aOutput.WriteFloat("FillAngle", aTarget.FillAngle);
            aOutput.WritePoint("FillStartPoint", aTarget.FillStartPoint, emptyPoint);
            aOutput.WritePoint("FillEndPoint", aTarget.FillEndPoint, emptyPoint);
            aOutput.WriteBool("FillVisible", aTarget.FillVisible);
        }

        public static void ReadFillAttributes(this Filled aTarget, PersistenceInput aInput)
        {
            // Reads into a new paint so the loaded value does not share state with an existing
            // object.
            EWPaint tempPaint = new EWPaint();
            tempPaint.Read(aInput);
            aTarget.FillPaint = tempPaint;
            aTarget.FillAngle = aInput.ReadFloat("FillAngle");
            aTarget.FillStartPoint = aInput.ReadPoint("FillStartPoint");
            aTarget.FillEndPoint = aInput.ReadPoint("FillEndPoint");
            aTarget.FillVisible = aInput.ReadBool("FillVisible");
        }

        /// <summary>
        /// The paint is copied into the target's existing object rather than shared. The points are
        /// assigned directly.
        /// </summary>
        public static void CopyFillAttributesFrom(this Filled aTarget, Filled aSource)
        {
            aTarget.FillPaint.Copy(aSource.FillPaint);
            aTarget.FillAngle = aSource.FillAngle;
            aTarget.FillStartPoint = aSource.FillStartPoint;
            aTarget.FillEndPoint = aSource.FillEndPoint;
            aTarget.FillVisible = aSource.FillVisible;
        }
    }
}
