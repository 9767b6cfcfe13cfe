/*
 * Holds three counts from a quota_info JSON object: shared, quota and normal. Each key must be
 * present, because casting a missing value to long throws.
 */
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class QuotaInfo
   {
      private readonly long shared;
      private readonly long quota;
      private readonly long normal;

      public QuotaInfo(JObject aObject)
      {
         shared = (long)aObject["shared"];
         quota = (long)aObject["quota"];
         normal = (long)aObject["normal"];
      }
      public long Shared { get { return shared; } }
      public long Quota { get { return quota; } }
      public long Normal { get { return normal; } }
   }
}
