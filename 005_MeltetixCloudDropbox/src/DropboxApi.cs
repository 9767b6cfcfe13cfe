using System;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   /// <summary>
   /// Image encoding requested for a thumbnail.
   /// </summary>
   public enum ThumbnailFormat
   {   
      JPEG,
      PNG
   };

   public enum ThumbnailSize
   {
      ExtraSmall,
      Small,
      Medium,
      Large,
      ExtraLarge
   };
   public enum Root
   {
      Dropbox,
      Sandbox
   }

   /// <summary>
   /// Static holder of shared settings; every field here is process-wide.
   /// </summary>
   public static class DropboxApi
   {
      private static System.Net.WebProxy _proxy;
      const int DefaultFileLimit = 10000;
      const int DefaultRevLimit = 10;
      const ThumbnailFormat DefaultThumbnailFormat= ThumbnailFormat.JPEG;
      const ThumbnailSize DefaultThumbnailSize = ThumbnailSize.Small;
      const bool DefaultOverwrite = true;

      static readonly Random RandomInstance = new Random();
      static readonly char[] SeparatorAmpersand = new char[] { '&' };
      static readonly char[] SeparatorEquals = new char[] { '=' };

      /// <summary>
      /// Write-only; a null value clears the default proxy for all requests.
      /// </summary>
      public static WebProxy Proxy
      {
         set
         {
            _proxy = value;
            // Assigning both static defaults makes the proxy apply process-wide to every later web
            // request, including ones made outside this class.
            HttpWebRequest.DefaultWebProxy = _proxy;
            WebRequest.DefaultWebProxy = _proxy;
         }
      }

   }
}
