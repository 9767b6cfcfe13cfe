namespace IxdeRia.Core
{
    /// <summary>
    /// How far the decorations of line ends reach.
    /// </summary>
    public static class DecorationToRender
    {
        /// <summary>
        /// The size a line end decoration is drawn at, at scale 1.
        /// </summary>
        public const float DEFAULT_SIZE = 10;

        /// <summary>
        /// How far beyond its bounds a decorated line may draw: the size of a decoration.
        /// </summary>
        public static float MaxNeededRadiusBecauseOfDecoration()
        {
            return DEFAULT_SIZE;
        }
    }
}
