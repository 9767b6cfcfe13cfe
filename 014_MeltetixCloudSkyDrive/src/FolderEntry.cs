/*
 * Marks non-file listing items, parsed exactly like FileEntry.
 */
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.SkyDrive
{
    public class FolderEntry : FileEntry
    {
        public FolderEntry() : base() { }
        public FolderEntry(JObject obj) : base(obj)
        {
        }
    }
} 
