namespace IxdeRia.Graphics
{
    /// <summary>
    /// The dash pattern and miter limit a figure strokes with; a null pattern draws a solid line.
    /// </summary>
    public class DrawingStroke
    {
        private readonly float[] dashPattern;

        public DrawingStroke()
        {
        }

        public DrawingStroke(float[] aDashPattern)
        {
            dashPattern = aDashPattern;
        }

        public float[] DashPattern { get { return dashPattern; } }

        public float MiterLimit { get; set; }
    }
}
