using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure that turns about a centre of rotation, given as a ratio of its size.
    /// </summary>
    public interface Rotatable : Flippable
    {
        /// <summary>
        /// The angle in degrees.
        /// </summary>
        float Rotation { get; set; }

        /// <summary>
        /// The centre of rotation as a fraction of the width and height: (0.5, 0.5) is the middle.
        /// </summary>
        EWSize CenterOfRotationRatio { get; set; }

        /// <summary>
        /// The centre of rotation in drawing coordinates.
        /// </summary>
        EWImmutablePoint CenterOfRotation { get; set; }

        void Invalidate();
    }
}
