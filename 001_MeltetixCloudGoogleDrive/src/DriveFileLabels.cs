using System.Linq;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.GoogleDrive
{
    /// <summary>
    /// Labels on a Google Drive File
    /// Declared public for serialization
    /// </summary>
    public class DriveFileLabels
    {
        private bool _starred;
        private bool _hidden;
        private bool _trashed;
        private bool _restricted;
        private bool _viewed;
        #region Properties
        /// <summary>
        /// Indicates if the file is starred
        /// </summary>
        public bool Starred
        {
            get { return _starred; }
            set { _starred = value; }
        }
        /// <summary>
        /// Indicates if the file is hidden
        /// </summary>
        public bool Hidden
        {
            set { _hidden = value; }
        }
        /// <summary>
        /// Indicates if the file is in the trash can
        /// </summary>
        public bool Trashed
        {
            set { _trashed = value; }
        }
        /// <summary>
        /// Indicates if the file is restricted from multi-user editing concurrency
        /// </summary>
        public bool Restricted
        {
            set { _restricted = value; }
        }
        /// <summary>
        /// Indicates if the file has been viewed by this user
        /// </summary>
        public bool Viewed
        {
            set { _viewed = value; }
        }
        #endregion

        /// <summary>
        /// Takes the "labels" object of a file reply. DriveFile calls it only when that key is
        /// present in the reply.
        /// </summary>
        public DriveFileLabels( JObject obj )
        {
            Starred = (bool?)obj["starred"] ?? false;
            Hidden = (bool?)obj["hidden"] ?? false;
            Trashed = (bool?)obj["trashed"] ?? false;
            Restricted = (bool?)obj["restricted"] ?? false;
            Viewed = (bool?)obj["viewed"] ?? false;
        }
    }
}
