/*
 * Implements both figure persistence interfaces with Write overloads for a figure or an output
 * callback, each taking a stream and a close flag that defaults to true.
 */
using System.IO;
using IxdeRia.Core;

namespace IxdeRia.Persistence
{
    public class LegacyXmlPersistenceManager : FigurePersistenceManager, PersistenceManager<Figure>
    {
        private XmlPersistenceManager persistenceManager;

        public void Write(Figure figure, Stream stream, bool close = true)
        {
        }

        public void Write(System.Action<PersistenceOutput> callback, Stream stream, bool close = true)
        {
        }
    }
}
