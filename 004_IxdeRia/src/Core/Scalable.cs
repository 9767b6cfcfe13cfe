namespace IxdeRia.Core
{
    /// <summary>
    /// A figure that scales by a factor. aRoot is true for the figure the user scaled, false for
    /// figures scaled along with it (the children of a group).
    /// </summary>
    public interface Scalable
    {
        void Scale(float aFactor, bool aRoot);

        /// <summary>
        /// Scales the attributes that depend on size, such as stroke width or font size.
        /// </summary>
        void ScaleAttributes(float aFactor, bool aRoot);

        DrawingView DrawingView { get; }
    }
}
