namespace IxdeRia.Core
{
    /// <summary>
    /// A unit a drawing is measured in: its size against inches, centimetres and pixels, and the
    /// major spacing and subdivisions its grid and rulers use.
    /// </summary>
    public interface UnitOfMeasure
    {
        string Name { get; }

        string Abreviation { get; }

        bool IsMetric { get; }

        float PixelsPerUnit { get; }

        float UnitsPerInch { get; }

        float UnitsPerCentimeter { get; }

        float Major { get; }

        int Subdivisions { get; }

        /// <summary>
        /// How many of these units aPixels pixels make.
        /// </summary>
        float ValueForPixels(float aPixels);
    }
}
