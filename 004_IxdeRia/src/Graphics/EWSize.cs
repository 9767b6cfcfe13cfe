using System.Linq;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// Mutable width and height; a new instance starts at 0 by 0.
    /// </summary>
    public class EWSize
    {
        private float height;
        private float width;

        public EWSize()
        {
        }

        public EWSize(float aWidth, float aHeight)
        {
            SetSize(aWidth, aHeight);
        }

        /// <summary>
        /// Create a new mutable size from another size.
        /// </summary>
        /// <param name="aSize"></param>
        public EWSize(EWSize aSize)
        {
            // Copies the two values, so the new size and aSize change independently afterwards; a
            // null aSize throws on field access.
            SetSize(aSize);
        }
        
        public float Width { get { return width; } set { width = value; } }

        public float Height { get { return height; } set { height = value; } }
        
        /// <summary>
        /// A new size with one component changed and the other kept.
        /// </summary>
        public EWSize changeComponent(SizeComponent aComponent, float aValue)
        {
            return aComponent == SizeComponent.WIDTH ? new EWSize(aValue, height) : new EWSize(width, aValue);
        }

        public void SetSize(float aWidth, float aHeight)
        {
            width = aWidth;
            height = aHeight;
        }

        /// <summary>
        /// Sets the width and height of the object to that of the passed in instance.
        /// </summary>
        /// <param name="aSize"></param>
        public void SetSize(EWSize aSize)
        {
            // Reads aSize's private fields directly; passing this same instance just reassigns
            // each value to itself.
            width = aSize.width;
            height = aSize.height;
        }
    }
}
