namespace IxdeRia.Graphics
{
    /// <summary>
    /// The miter limit a figure strokes with.
    /// </summary>
    public class DrawingStroke
    {
        public DrawingStroke()
        {
        }

        public DrawingStroke(float[] aDashPattern)
        {
        }

        public float MiterLimit { get; set; }
    }
}
