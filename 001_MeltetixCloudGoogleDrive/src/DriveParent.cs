using System;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.GoogleDrive
{
    /// <summary>
    /// Parent Object Reference. See 
    /// https://developers.google.com/drive/v2/reference/files and
    /// https://developers.google.com/drive/v2/reference/parents
    /// </summary>
    public class DriveParent : DriveItem
    {
        private String _id;
        private string _parentLink;
        private bool _isRoot;

        #region Properties

        /// <summary>
        /// The parent ID
        /// </summary>
        public string Id
        {
            set { _id = value; }
        }

        public string ParentLink
        {
            set { _parentLink = value; }
        }
        public bool IsRoot
        {
            set { _isRoot = value; }
        }

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="DriveParent" /> class to allow it to be
        /// serialized by the System.Runtime.Serialization.DataContractSerializer.</summary>
        public DriveParent()
        {
        }

        /// <summary>
        /// Builds a parent reference from a reply object once the base fields are read. It writes
        /// the fields directly instead of going through the property setters, which reach the same
        /// storage.
        /// </summary>
        public DriveParent( JObject obj) : base(obj)
        {
            _id = GetString( obj, "id");
            _parentLink = GetString( obj, "parentLink");
            // isRoot is read as a bool through GetBool, like the flags on DriveFile.
            _isRoot = GetBool( obj, "isRoot");
        }
    }
}
