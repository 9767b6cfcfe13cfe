namespace IxdeRia.Figures
{
    /// <summary>
    /// The axis a figure is mirrored along.
    /// </summary>
    public enum Mirror
    {
        HORIZONTAL,
        VERTICAL,
    }

    /// <summary>
    /// Which way an elbow connection leaves its start: sideways first or up and down first.
    /// </summary>
    public enum ElbowDirection
    {
        LEFT_RIGHT,
        TOP_BOTTOM,
    }

    /// <summary>
    /// Which segments of an orthogonal connection may run in which direction.
    /// </summary>
    public enum OrthoginalDirection
    {
        HORIZONTAL,
        VERTICAL,
        BOTH,
    }

    public enum RulerOrientation
    {
        HORIZONTAL,
        VERTICAL,
    }
}
