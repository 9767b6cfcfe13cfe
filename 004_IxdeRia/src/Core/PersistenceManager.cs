using System;
using System.IO;

namespace IxdeRia.Core
{
    /// <summary>
    /// Writes objects of type T to a stream and reads them back in one format (XML, binary).
    /// PersistenceManagerExtensions adds the asynchronous calls.
    /// </summary>
    public interface PersistenceManager<T>
    {
        /// <summary>
        /// close decides whether the stream is closed once writing finishes.
        /// </summary>
        void Write(T aObject, Stream aStream, bool close = true);

        /// <summary>
        /// The callback receives the output and writes the content itself.
        /// </summary>
        void Write(Action<PersistenceOutput> aCallback, Stream aStream, bool close = true);

        T Read(Stream aStream);
    }
}
