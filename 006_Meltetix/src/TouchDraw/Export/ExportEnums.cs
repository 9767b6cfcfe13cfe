namespace Meltetix.TouchDraw.Export
{
    /// <summary>
    /// The file kind an export writes: the drawing itself, or SVG, PDF, Visio (VDX), PNG or JPEG.
    /// </summary>
    public enum ExportFormat
    {
        Native,
        SVG,
        PDF,
        Visio,
        PNG,
        JPEG
    }

    /// <summary>
    /// Where an export goes: another app ("Open in…"), a mail, or the Photos album.
    /// </summary>
    public enum ExportTarget
    {
        App,
        Email,
        Photos
    }

    /// <summary>
    /// What a raster export shows: the page (the window onto the drawing) or the bounds of the
    /// figures.
    /// </summary>
    public enum ExportContent
    {
        Window,
        Content
    }

    /// <summary>
    /// The size of a raster export: the drawing at its own size, or fitted into a square of
    /// 512, 1024 or 2048 pixels.
    /// </summary>
    public enum ExportImageSize
    {
        Actual = 0,
        Small = 512,
        Medium = 1024,
        Large = 2048
    }
}
