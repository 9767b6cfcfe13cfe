/*
 * Holds a copy reference string and its expiry from a JSON object. Utility.ParseDate parses
 * expires, and a missing copy_ref gives null.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class Reference
   {
      private readonly string copyRef;
      private readonly DateTime expires;

      public Reference(JObject obj)
      {
         copyRef = (string)obj["copy_ref"];
         expires = Utility.ParseDate((string)obj["expires"]);     
      }

      public string CopyRef { get { return copyRef; } }      
      public DateTime Expires { get { return expires; } }
   }
}
