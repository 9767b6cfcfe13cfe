/*
 * Holds the credentials for one user: the consumer key and secret, the token and its secret, and
 * the numeric user id. DropboxApi.Send puts all four strings into every request's OAuth header.
 * The values never change once the object is built.
 */
using System.Collections.Generic;

namespace Meltetix.Cloud.Dropbox
{
   public class AccessToken
   {
      private readonly string consumerKey;
      private readonly string consumerSecret;
      private readonly string oauthTokenSecret;
      private readonly string oauthToken;
      private readonly long uid;

      /// <summary>
      /// When no uid is given, it stays -1.
      /// </summary>
      public AccessToken(string consumerKey, string consumerSecret, string oauthToken, string oauthTokenSecret, long uid = -1)
      {
         this.consumerKey = consumerKey;
         this.consumerSecret = consumerSecret;
         this.oauthTokenSecret = oauthTokenSecret;
         this.oauthToken = oauthToken;
         this.uid = uid;
      }

      /// <summary>
      /// A missing oauth_token_secret, oauth_token or uid key throws KeyNotFoundException, and a
      /// uid that isn't a number throws FormatException.
      /// </summary>
      public AccessToken(string consumerKey, string consumerSecret, Dictionary<string, string> results)
      {
         this.consumerKey = consumerKey;
         this.consumerSecret = consumerSecret;
         oauthTokenSecret = results["oauth_token_secret"];
         oauthToken = results["oauth_token"];
         uid = long.Parse(results["uid"]);
      }

      public string ConsumerKey { get { return consumerKey; } }
      public string ConsumerSecret { get { return consumerSecret; } }
      public string OAuthTokenSecret { get { return oauthTokenSecret; } }
      public string OAuthToken { get { return oauthToken; } }
      public long Uid { get { return uid; } }
   }
}
