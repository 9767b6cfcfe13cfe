namespace IxdeRia.Core
{
    /// <summary>
    /// Where a figure reads itself back: the values of the element being read, by the keys its
    /// Write used. PersistenceInputMixin gives the typed getters (Float, Int, Color ...).
    /// </summary>
    public interface PersistenceInput
    {
        bool HasAttribute(string aKey);

        /// <summary>
        /// The value under aKey as T; default(T) when the element holds no such key.
        /// </summary>
        T Get<T>(string aKey);
    }
}
