using IxdeRia.Core;

namespace IxdeRia.Extensions.Info
{
    /// <summary>
    /// Shows a short message over a drawing view.
    /// </summary>
    public interface InfoProvider
    {
        string Message { set; }

        void Register(DrawingView aDrawingView);

        void Unregister(DrawingView aDrawingView);

        void Show();

        void Hide();
    }
}
