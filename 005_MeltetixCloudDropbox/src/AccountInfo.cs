/*
 * Copies an account description from a parsed JSON object into read-only fields and passes the
 * nested quota_info object to QuotaInfo.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   public class AccountInfo
   {
      private readonly string referralLink;
      private readonly string displayName;
      private readonly string email;
      private readonly long uid;
      private readonly string country;
      private readonly QuotaInfo quotaInfo;

      public AccountInfo(JObject obj)
      {         
         referralLink = (string)obj["referral_link"];
         displayName = (string)obj["display_name"];
         email = (string)obj["email"];
         // A missing string key becomes null, but a missing uid throws, because its value can't be
         // cast to long.
         uid = (long)obj["uid"];
         country = (string)obj["country"];
         // If quota_info is missing, the cast gives null, and QuotaInfo then fails when it reads
         // its keys.
         quotaInfo = new QuotaInfo((JObject)obj["quota_info"]);        
      }
      public string ReferralLink { get { return referralLink; } }
      public string DisplayName { get { return displayName; } }
      public string Email { get { return email; } }
      public long Uid { get { return uid; } }
      public string Country { get { return country; } }
      public QuotaInfo QuotaInfo { get { return quotaInfo; } }
   }
}
