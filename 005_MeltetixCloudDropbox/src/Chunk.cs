/*
 * Holds an upload session's id, its byte offset and its expiry from a JSON reply, with expires
 * parsed by Utility.ParseDate.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class Chunk
   {
      private readonly string uploadId;
      private readonly long offset;
      private readonly DateTime expires;

      public Chunk(JObject obj)
      {
         uploadId = (string)obj["upload_id"];
         offset = (long)obj["offset"];
         expires = Utility.ParseDate((string)obj["expires"]);         
      }

      public string UploadId { get { return uploadId; } }
      public long Offset { get { return offset; } }
      public DateTime Expires { get { return expires; } }
   }
}
