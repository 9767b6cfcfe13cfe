using IxdeRia.Core;

namespace IxdeRia
{
    /// <summary>
    /// A window that shows a drawing view; the undo and units actions get it as their context.
    /// </summary>
    public interface DrawingWindow
    {
        DrawingView GetView();
    }
}
