using IxdeRia.Actions.Adjustment;

namespace IxdeRia.Core
{
    /// <summary>
    /// Scaling helpers for scalable figures.
    /// </summary>
    public static class ScalableMixin
    {
        /// <summary>
        /// Scaling goes through ScaleByAction with the figure's own view.
        /// </summary>
        public static void Scale(this Scalable aTarget, float aFactor)
        {
            ScaleByAction.INSTANCE.Do(aTarget, aTarget.DrawingView, aFactor);
        }

        public static void ScaleAttributes(this Scalable aTarget, float aFactor)
        {
            aTarget.ScaleAttributes(aFactor, true);
        }
    }
}
