using IxdeRia.Core;

namespace IxdeRia.Decorations
{
    /// <summary>
    /// Base for decorations drawn in the background pass, under the drawing.
    /// </summary>
    public abstract class BackgroundAwareDecoration : DrawingViewDecoration
    {
        protected BackgroundAwareDecoration() : base(DrawingViewDecorationLevel.BACKGROUND)
        {
        }
    }
}
