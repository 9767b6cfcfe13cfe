/*
 * Turns a token reply's JSON into an object holding the access token, its type and its lifetime;
 * the properties can only be set, so the values stay in private fields.
 */
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.GoogleDrive
{
    public class DriveToken
    {
        private string _accesstoken;
        private string _tokentype;
        private long _expiresin;

        #region Properties
        public string AccessToken
        {
            set { _accesstoken = value; }
        }
        public string TokenType
        {
            set { _tokentype = value; }
        }
        public long ExpiresIn
        {
            set { _expiresin = value; }
        }
        #endregion

        public DriveToken(JObject obj)
        {
            AccessToken = (string)obj["access_token"];
            TokenType = (string)obj["token_type"];
            // Unlike the string casts, this cast has no null result, so a reply without expires_in
            // throws.
            ExpiresIn = (long)obj["expires_in"];
        }
    }
}
