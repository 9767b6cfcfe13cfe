namespace IxdeRia.Core
{
    /// <summary>
    /// How a figure takes part in the selection tool's gestures.
    /// </summary>
    public class SelectionBehavior
    {
        /// <summary>
        /// The behaviour of ordinary figures: dragging one leaves the selection as it is.
        /// </summary>
        public static readonly SelectionBehavior STANDARD = new SelectionBehavior(false);

        private readonly bool shouldResetSelectionOnFirstDrag;

        public SelectionBehavior(bool aShouldResetSelectionOnFirstDrag)
        {
            shouldResetSelectionOnFirstDrag = aShouldResetSelectionOnFirstDrag;
        }

        /// <summary>
        /// True when the first drag of a touch on the figure may make it the only one selected.
        /// </summary>
        public bool ShouldResetSelectionOnFirstDrag
        {
            get { return shouldResetSelectionOnFirstDrag; }
        }
    }
}
