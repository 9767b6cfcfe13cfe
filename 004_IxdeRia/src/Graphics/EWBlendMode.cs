namespace IxdeRia.Graphics
{
    /// <summary>
    /// How drawn colours combine with what is already on the canvas.
    /// </summary>
    public enum EWBlendMode
    {
        NORMAL,
        MULTIPLY,
        SCREEN,
        OVERLAY,
        DARKEN,
        LIGHTEN,
        COLOR_DODGE,
        COLOR_BURN,
        SOFT_LIGHT,
        HARD_LIGHT,
        DIFFERENCE,
        EXCLUSION,
        HUE,
        SATURATION,
        COLOR,
        LUMINOSITY
    }
}
