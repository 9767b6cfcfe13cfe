using System.Collections.Generic;
using System.Collections.Generic;

namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// Reads enhanced metafile records and passes each to the handler registered for its type.
	/// </summary>
	public class EMFParser : MetafileParser
	{
		/// <summary>
		/// Keyed by record type; one handler per type.
		/// </summary>
		private readonly Dictionary<int, RecordHandler> handlers;
		private int count;
        private void RegisterHandler(RecordHandler aHandler)
        {
        }

        private void ReadFileHeader()
        {
        }

        public virtual void ReadAll()
        {
        }
	}
}
