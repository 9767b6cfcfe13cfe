using IxdeRia.Core;

namespace IxdeRia.Extensions.Defaults
{
    /// <summary>
    /// Keeps the default values a drawing view gives new figures, by key.
    /// </summary>
    public interface DefaultsProvider
    {
        void Register(DrawingView aDrawingView);

        void Unregister(DrawingView aDrawingView);

        void SetValue(string aKey, object aDefaultValue);
    }
}
