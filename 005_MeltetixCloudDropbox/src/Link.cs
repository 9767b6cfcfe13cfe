/*
 * Holds a URL and its expiry from a JSON object. A missing url gives null, and Utility.ParseDate
 * parses expires.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class Link
   {
      private readonly string url;      
      private readonly DateTime expires;

      public Link(JObject obj)
      {
         url = (string)obj["url"];         
         expires = Utility.ParseDate((string)obj["expires"]);     
      }

      public string Url { get { return url; } }      
      public DateTime Expires { get { return expires; } }
   }
}
