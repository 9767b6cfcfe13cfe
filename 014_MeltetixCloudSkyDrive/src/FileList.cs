/*
 * Turns a listing response into entries by reading its "data" array and choosing the entry class
 * from each item's type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.SkyDrive
{
    public class FileList
    {
        private List<FileEntry> _data;

        public List<FileEntry> Data { get { return _data; } set { _data = value; } }

        public FileList(JObject obj)
        {
            JArray items = (JArray)obj["data"];

            _data = new List<FileEntry>();

            foreach (JObject item in items)
            {
                // The comparison is exact and case-sensitive, so any type other than "file"
                // becomes a FolderEntry. A missing type throws.
                if (item["type"].ToObject<string>().Equals("file"))
                {
                    _data.Add(new FileEntry(item));
                }
                else
                {
                    _data.Add(new FolderEntry(item));
                }               
            }
        }
    }
}
