/*
 * Builds a file or folder description from a JSON object; DropboxApi parses every metadata reply
 * body and x-dropbox-metadata header into it. For a folder, each element of contents becomes a
 * child Metadata, recursively, so a whole listing is built in one call. Missing date keys become
 * DateTime.MinValue, and missing is_dir or is_deleted keys count as false.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class Metadata
   {
      /// <summary>
      /// size keeps the reply's text as is, while bytes holds the number that Utility.ParseAmount
      /// parses.
      /// </summary>
      private readonly string size;
      private readonly string rev;
      private readonly bool thumbExists;
      private readonly long bytes;
      private readonly DateTime modified;
      private readonly DateTime clientModified;
      private string path;
      private readonly bool directory;
      private readonly bool deleted;
      private readonly string icon;
      private readonly string root;
      private readonly string mimeType;
      private readonly List<Metadata> contents;      

      public Metadata(JObject obj)
      {
         size = (string)obj["size"];
         rev = (string)obj["rev"];        
         thumbExists = Utility.ParseBoolean((string)obj["thumb_exists"]);
         bytes = Utility.ParseAmount((string)obj["bytes"]); 
         // Set to MinValue first, so that a reply without modified still gives a defined value.
         modified = DateTime.MinValue;
         if (obj.ContainsKey("modified")){
            modified = Utility.ParseDate((string)obj["modified"]);
         }
         clientModified = DateTime.MinValue;
         if(obj.ContainsKey("client_mtime")){
            clientModified = Utility.ParseDate((string)obj["client_mtime"]);
         }
         path = (string)obj["path"];
         // is_dir is turned into text with ToString, while is_deleted uses a string cast; either
         // one counts as false when its key is missing.
         directory = obj["is_dir"]!= null && Utility.ParseBoolean(obj["is_dir"].ToString());
         deleted = obj["is_deleted"] != null && Utility.ParseBoolean((string)obj["is_deleted"]);
         icon = (string)obj["icon"];
         root = (string)obj["root"];
         mimeType = (string)obj["mime_type"];
         contents = new List<Metadata>();
         // Children are read only for folders. A file, or a folder reply without contents, leaves
         // the list empty and not null.
         if (Directory == true)
         {
            var tmpContents = (JArray)obj["contents"];
            if (tmpContents != null)
            {
                // foreach casts each element to JObject, so a non-object element throws
                // InvalidCastException.
                foreach (JObject content in tmpContents)
                {
                   contents.Add(new Metadata(content));
                }
            }
         }
      }

      public string Size { get { return size; } }
      public string Rev { get { return rev; } }
      public bool ThumbExists { get { return thumbExists; } }
      public long Bytes { get { return bytes; } }
      /// <summary>
      /// Never null in practice: a missing modified key shows up as DateTime.MinValue, not as null.
      /// </summary>
      public DateTime? Modified { get { return modified; } }
      public DateTime? ClientModified { get { return clientModified; } } 
      /// <summary>
      /// Path is the only member that can be set after parsing, so a caller can rewrite it.
      /// </summary>
      public string Path { get { return path; } set { path = value; } }
      public bool Directory { get { return directory; } }
      public bool Deleted { get { return deleted; } }
      public string Icon { get { return icon; } }
      public string Root { get { return root; } }
      private string MimeType { get { return mimeType; } }
      public List<Metadata> Contents { get { return contents; } }
   }
}
