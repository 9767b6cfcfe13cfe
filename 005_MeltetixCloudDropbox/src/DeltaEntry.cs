/*
 * Pairs a path with its metadata, read from a [path, metadata] array.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class DeltaEntry
   {
      private readonly string path;
      private readonly Metadata metadata;

      public DeltaEntry(JArray aObject)
      {
         path = (string)aObject[0];
         metadata = null;
         // If the second slot holds JSON null, Metadata stays null. An array shorter than two
         // elements throws here.
         if (aObject[1].Type != JTokenType.Null)
         {
            metadata = new Metadata((JObject)aObject[1]);
         }
         
      }
      public string Path { get { return path; } }
      public Metadata Metadata { get { return metadata; } }
   }
}
