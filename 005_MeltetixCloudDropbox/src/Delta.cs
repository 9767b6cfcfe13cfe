/*
 * Turns a delta reply into a reset flag, a cursor, a has-more flag and a list of entries.
 * DeltaEntry builds each entry from a two-element array.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class Delta
   {
      private readonly bool reset;
      private readonly string cursor;
      private readonly bool hasMore;
      private List<DeltaEntry> entries;

      public Delta(JObject obj)
      {
         // A missing reset or has_more key counts as false; if the key is present,
         // Utility.ParseBoolean parses its string form.
         reset = obj["reset"] != null && Utility.ParseBoolean((string)obj["reset"]);           
         cursor = (string)obj["cursor"];
         hasMore = obj["has_more"] != null && Utility.ParseBoolean((string)obj["has_more"]);         
         entries = new List<DeltaEntry>();
         JArray jsonEntries = (JArray)obj["entries"];
         if (jsonEntries != null)
         {
             // Each element of entries must be an array, or Cast throws InvalidCastException. If
             // entries is missing, the list stays empty.
             foreach (JArray jsonEntry in jsonEntries.Cast<JArray>())
             {
                 entries.Add(new DeltaEntry(jsonEntry));
             }
         }
      }
      public bool Reset { get { return reset; } }
      public string Cursor { get { return cursor; } }
      public bool HasMore { get { return hasMore; } }
      public List<DeltaEntry> Entries { get { return entries; } }
   }
}
