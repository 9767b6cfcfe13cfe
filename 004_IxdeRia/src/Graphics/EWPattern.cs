/*
 * Base for fill patterns: a tile whose width and height a constructor sets once (a single size
 * gives a square tile), which subclasses draw in a given foreground and background colour.
 */
namespace IxdeRia.Graphics
{
    public abstract class EWPattern
    {
        private float width;
        private float height;

        public abstract void Draw(EWCanvas canvas, EWColor foregroundColor, EWColor backgroundColor);

        public float Width
        {
            get => width;
            private set => width = value;
        }

        public float Height
        {
            get => height;
            private set => height = value;
        }

        protected EWPattern(float width, float height)
        {
            Width = width;
            Height = height;
        }

        protected EWPattern(float size) : this(size, size)
        {
        }
    }
}
