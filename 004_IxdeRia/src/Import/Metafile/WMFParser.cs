using System.Collections.Generic;
using System.Collections.Generic;
namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// Reads classic metafile records and passes each to the handler registered for its type.
	/// </summary>
	public class WMFParser : MetafileParser
	{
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
