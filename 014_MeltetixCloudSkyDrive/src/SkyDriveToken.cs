/*
 * Reads an access token, its type and its lifetime in seconds from a token JSON object.
 */
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.SkyDrive
{
    public class SkyDriveToken
    {
        private string _accessToken;
        private string _tokenType;
        private long _expireIn;

        public string AccessToken { set { _accessToken = value; } }
        public string TokenType { set { _tokenType = value; } }
        public long ExpiresIn { set { _expireIn = value; } }

        public SkyDriveToken(JObject obj)
        {
            AccessToken = obj["access_token"].ToObject<string>();
            TokenType = obj["token_type"].ToObject<string>();
            // If any of the three keys is missing, the constructor throws, and expires_in must
            // convert to long.
            ExpiresIn = obj["expires_in"].ToObject<long>();
        }
    }
}
