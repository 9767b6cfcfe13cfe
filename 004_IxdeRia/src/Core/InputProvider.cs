namespace IxdeRia.Core
{
    /// <summary>
    /// A source of touch input that can carry modifier (meta) inputs, such as a pen's buttons.
    /// </summary>
    public interface InputProvider
    {
        bool MetaInputEnabled { get; }

        bool MetaInput2Enabled { get; }

        bool MetaInput3Enabled { get; }

        /// <summary>
        /// Where meta input aIndex (0 to 2) started, or a negative number when it is not active.
        /// </summary>
        int MetaInputStart(int aIndex);

        /// <summary>
        /// Set while figures move or resize, so the provider skips its own drawing.
        /// </summary>
        bool BypassDrawing { set; }
    }
}
