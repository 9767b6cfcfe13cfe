using IxdeRia.Actions.Figure;

namespace IxdeRia.Core
{
    /// <summary>
    /// Scaling helpers for scalable figures.
    /// </summary>
    public static class ScalableMixin
    {
        /// <summary>
        /// Scaling goes through ScaleAction with the figure's own view.
        /// </summary>
        public static void Scale(this Scalable aTarget, float aFactor)
        {
            DrawingView context = aTarget.DrawingView;
            ScaleAction.INSTANCE.Do(aTarget, context, aFactor);
        }

        public static void ScaleAttributes(this Scalable aTarget, float aFactor)
        {
            aTarget.ScaleAttributes(aFactor, true);
        }
    }
}
