namespace IxdeRia.Graphics
{
    /// <summary>
    /// One recorded drawing step of a picture, replayed onto a canvas at a zoom and a number of
    /// pixels per unit.
    /// </summary>
    public delegate void DrawingCommand(EWCanvas canvas, float zoom, float ppu);
}
