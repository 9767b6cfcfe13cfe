/*
 * Holds the consumer key and secret together with a token and its secret, read from a dictionary
 * of reply fields. Nothing changes once it is built. Unlike AccessToken, it carries no user id.
 */
using System.Collections.Generic;

namespace Meltetix.Cloud.Dropbox
{
   public class RequestToken
   {
      private readonly string consumerKey;
      private readonly string consumerSecret;
      private readonly string oauthTokenSecret;
      private readonly string oauthToken;

      /// <summary>
      /// The dictionary must hold both oauth_token_secret and oauth_token. Either key missing
      /// throws KeyNotFoundException.
      /// </summary>
      public RequestToken(string consumerKey, string consumerSecret, Dictionary<string, string> results)
      {
         this.consumerKey = consumerKey;
         this.consumerSecret = consumerSecret;
         oauthTokenSecret = results["oauth_token_secret"];
         oauthToken = results["oauth_token"];
      }

      public string ConsumerKey { get { return consumerKey; } }
      public string ConsumerSecret { get { return consumerSecret; } }
      public string OAuthTokenSecret { get { return oauthTokenSecret; } }
      public string OAuthToken { get { return oauthToken; } }
   }
}
