using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A drawing view that takes touches in view coordinates and hands them to its active tool.
    /// </summary>
    public interface TouchAwareDrawingView
    {
        void StartInteraction(EWPoint[] aViewPoints);

        void DragInteraction(EWPoint[] aViewPoints);

        void EndInteraction(EWPoint[] aViewPoints, int aCount, bool aFinal);

        void CancelInteraction();
    }
}
