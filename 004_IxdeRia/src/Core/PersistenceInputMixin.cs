/*
 * Adds extension methods so reading code can write aInput.Float(key) instead of
 * aInput.Get<float>(key). Each one forwards straight to the generic Get with a single fixed type
 * argument.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Typed getters over PersistenceInput.Get, one for each value PersistenceOutput writes. A key
    /// that was not written gives the type's default (0, false, null).
    /// </summary>
    public static class PersistenceInputMixin
    {
        public static EWColor Color(this PersistenceInput aInput, string aKey) => aInput.Get<EWColor>(aKey);

        public static EWPaint Paint(this PersistenceInput aInput, string aKey) => aInput.Get<EWPaint>(aKey);

        public static EWPoint Point(this PersistenceInput aInput, string aKey) => aInput.Get<EWPoint>(aKey);

        public static EWSize Size(this PersistenceInput aInput, string aKey) => aInput.Get<EWSize>(aKey);

        public static EWInsets Insets(this PersistenceInput aInput, string aKey) => aInput.Get<EWInsets>(aKey);

        /// <summary>
        /// StandardDrawing reads its active layer through Int, so a drawing saved without that key
        /// opens on layer 0.
        /// </summary>
        public static float Float(this PersistenceInput aInput, string aKey) => aInput.Get<float>(aKey);

        /// <summary>
        /// Arrays come back exactly as Get returns them, or null when absent, so callers check
        /// before indexing.
        /// </summary>
        public static float[] FloatArray(this PersistenceInput aInput, string aKey) => aInput.Get<float[]>(aKey);

        public static bool Boolean(this PersistenceInput aInput, string aKey) => aInput.Get<bool>(aKey);

        public static int Int(this PersistenceInput aInput, string aKey) => aInput.Get<int>(aKey);

        public static string String(this PersistenceInput aInput, string aKey) => aInput.Get<string>(aKey);

        public static byte[] ByteArray(this PersistenceInput aInput, string aKey) => aInput.Get<byte[]>(aKey);
    }
}
