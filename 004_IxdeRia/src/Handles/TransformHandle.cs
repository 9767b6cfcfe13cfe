using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
    /// <summary>
    /// A handle that draws itself on a view canvas at its location mapped by a transform.
    /// </summary>
    public interface TransformHandle
    {
        EWImmutablePoint Location { get; }

        void Draw(EWCanvas aCanvas, TransformMapping aMapping);
    }
}
