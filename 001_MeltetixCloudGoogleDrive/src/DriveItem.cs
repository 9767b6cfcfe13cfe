using System;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.GoogleDrive
{
    /// <summary>
    /// Defines common properties across all Google Drive objects
    /// </summary>
    public abstract partial class DriveItem
    {
        /// <summary>
        /// These fields are filled from the reply or by the caller through write-only properties.
        /// No getters expose them.
        /// </summary>
        private string _kind;
        private string _etag;
        private string _selfLink;

        #region Properties

        /// <summary>
        /// Type of Google Drive Object, eg drive#file
        /// </summary>
        public string Kind
        {
            set { _kind = value; }
        }

        /// <summary>
        /// ETag of the item
        /// </summary>
        public string Etag
        {
            set { _etag = value; }
        }
        /// <summary>
        /// Link back to the item
        /// </summary>
        public string SelfLink
        {
            set { _selfLink = value; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DriveItem" /> class to allow it to be
        /// serialized by the System.Runtime.Serialization.DataContractSerializer.</summary>
        protected DriveItem()
        {
        }

        /// <summary>
        /// This is shared by every reply type and reads the three fields that all Drive objects
        /// carry. Derived constructors call it through base(obj) before they read their own keys.
        /// </summary>
        protected DriveItem(JObject obj)
        {
            Kind = GetString( obj, "kind");
            Etag = GetString( obj, "etag");
            SelfLink = GetString( obj, "selfLink");
        }

        /// <summary>
        /// The value of a key as text, or null when the reply lacks it.
        /// </summary>
        protected static string GetString(JObject obj, string key)
        {
            var token = obj[key];
            return token == null ? null : (string)token;
        }

        /// <summary>
        /// The value of a date key (RFC 3339 in a reply), or DateTime.MinValue when the reply lacks it.
        /// </summary>
        protected static DateTime GetDate(JObject obj, string key)
        {
            var token = obj[key];
            return token == null || token.Type == JTokenType.Null ? DateTime.MinValue : (DateTime)token;
        }

        /// <summary>
        /// The value of a flag key, false when the reply lacks it.
        /// </summary>
        protected static bool GetBool(JObject obj, string key)
        {
            var token = obj[key];
            return token != null && token.Type != JTokenType.Null && (bool)token;
        }
    }
}
