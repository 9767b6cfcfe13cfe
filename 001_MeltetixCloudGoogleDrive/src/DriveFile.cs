using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.GoogleDrive
{
    /// <summary>
    /// Holds metadata about a Google Drive File. See 
    /// https://developers.google.com/drive/v2/reference/files
    /// Declared public for serialization
    /// </summary>
    public class DriveFile : DriveItem
    {
        private string _id;
        private string _description;
        private string _title;
        private string _mimeType;
        private string _downloadURL;

        private DateTime _createdDate;
        private DateTime _modifiedDate;

        private bool _editable;
        private bool _shared;

        private DriveFileLabels _labels;
        private List<string> _parents;

        #region Properties

        /// <summary>
        /// The file ID
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The file description
        /// </summary>
        public string Description
        {
            set { _description = value; }
        }
        /// <summary>
        /// The file Title
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// The file MIME Type eg application/pdf
        /// </summary>
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }
        /// <summary>
        /// Link to the file contents
        /// </summary>
        public string DownloadUrl
        {
            get { return _downloadURL; }
            set { _downloadURL = value; }
        }
        /// <summary>
        /// The date the file was created
        /// </summary>
        public DateTime CreatedDate
        {
            set { _createdDate = value; }
        }

        /// <summary>
        /// The date the file was modified
        /// </summary>
        public DateTime ModifiedDate
        {
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }
        
        /// <summary>
        /// Indicates if the current user has permission to edit the file
        /// </summary>
        public bool Editable
        {
            set {_editable = value; }
        }
        /// <summary>
        /// Indicates if the file is shared with others
        /// </summary>
        public bool Shared
        {
            set { _shared = value; }
        }

        /// <summary>
        /// Drive File labels (starred, viewed, restricted, hidden, trashed)
        /// </summary>
        public DriveFileLabels Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// A list of Parent (aka Folder) IDs for this file
        /// </summary>
        public List<string> Parents
        {
            get { return _parents; }
            // The setter is private, so outside code can change the contents of the list it gets
            // back but cannot replace the list itself.
            private set { _parents = value; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DriveFile" /> class to allow it to be
        /// serialized by the System.Runtime.Serialization.DataContractSerializer.</summary>
        public DriveFile()
        {
        }

        /// <summary>
        /// Builds a file from one JSON reply object. The base constructor runs first and fills
        /// kind, etag and selfLink from the same object, so only file-specific keys are read here.
        /// </summary>
        public DriveFile(JObject obj) : base(obj)
        {
            Id = GetString(obj, "id");
            Description = GetString(obj, "description");
            Title = GetString(obj, "title");
            MimeType = GetString(obj, "mimeType");
            DownloadUrl = GetString(obj, "downloadUrl");

            // Dates go through GetDate rather than GetString, so they are held as DateTime values
            // instead of the reply's text.
            CreatedDate = GetDate(obj, "createdDate");
            ModifiedDate = GetDate(obj, "modifiedDate");

            Editable = GetBool( obj, "editable" );
            Shared = GetBool(obj, "shared");

            // The labels key is optional in a reply. When it is absent, Labels is left unset and
            // stays null.
            if (obj["labels"] != null)
            {
                Labels = new DriveFileLabels((JObject)obj["labels"] );
            }
        }
    }

    /// <summary>
    /// Holds a Google Drive list of drive files
    /// </summary>
    public class DriveFileList : DriveItem
    {
        private List<DriveFile> _items;

        #region Properties
        public List<DriveFile> Items {
            get { return _items; }
            private set { _items = value; }
        }
        #endregion

        /// <summary>
        /// Wraps a list reply. Every element of "items" becomes a DriveFile, kept in reply order.
        /// </summary>
        public DriveFileList(JObject obj)
            : base(obj)
        {
            // Items starts empty, so an empty array gives an empty list rather than null.
            _items = new List<DriveFile> ( );
            // The cast expects "items" to be a JSON array. The foreach then casts each element to
            // JObject, so every element must be an object.
            JArray items = (JArray)obj["items"];

            foreach (JObject item in items)
            {
                _items.Add(new DriveFile(item));
            }

        }
    }
}
