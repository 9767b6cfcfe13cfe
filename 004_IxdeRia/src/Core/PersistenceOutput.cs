using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Where a figure writes itself. Every value is written under a key; a figure's Read takes the
    /// same keys back from a PersistenceInput, in any order.
    /// </summary>
    public interface PersistenceOutput
    {
        /// <summary>
        /// Opens a nested element; composite marks an element whose children follow.
        /// </summary>
        void StartElement(string name, bool composite = false);

        void EndElement();

        /// <summary>
        /// Keeps an object for the writer under aKey, for example an image written by its hash.
        /// </summary>
        void Cache(string aKey, object aValue);

        void Write(string aKey, EWColor aColor);

        void Write(string aKey, EWPaint aPaint);

        void Write(string aKey, EWImmutablePoint aPoint);

        void Write(string aKey, EWSize aSize);

        void Write(string aKey, EWInsets aInsets);

        void Write(string aKey, double aValue);

        void Write(string aKey, double[] aArray);

        void Write(string aKey, float aValue);

        void Write(string aKey, bool aValue);

        void Write(string aKey, float[] aArray);

        void Write(string aKey, int aValue);

        void Write(string aKey, string aValue);

        void Write(string aKey, byte[] aBytes);
    }
}
