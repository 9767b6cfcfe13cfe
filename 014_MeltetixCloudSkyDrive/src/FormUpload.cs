using System.IO;

namespace Meltetix.Cloud.SkyDrive
{
    #region Public Static Class : MultipartFormDataPost
    /// <summary>
    /// Holds the upload data types. No posting logic sits in this class.
    /// </summary>
    public static class FormUpload
    {
        #region Public Structs
        #region FileParameter
        /// <summary>
        /// Class that holds a file to upload via multipart form data
        /// </summary>
        public class FileParameter
        {
            #region Private Fields
            private byte[] _file;
            private string _filename;
            private string _contenttype;
            #endregion Private Fields

            #region Constructors
            /// <summary>
            /// FileParameter Constructor
            /// </summary>
            /// <param name="file">The file to upload</param>
            public FileParameter(byte[] file) : this(file, null)
            {
            }

            /// <summary>
            /// FileParameter Constructor
            /// </summary>
            /// <param name="file">The file to upload</param>
            /// <param name="filename">The name of the file to upload</param>
            public FileParameter(byte[] file, string filename) : this(file, filename, null)
            {
            }

            /// <summary>
            /// FileParameter Constructor
            /// </summary>
            /// <param name="file">The file to upload</param>
            /// <param name="filename">The name of the file to upload</param>
            /// <param name="contenttype">The content type of the file to upload</param>
            public FileParameter(byte[] file, string filename, string contenttype)
            {
                // The array reference is stored, not copied, so later changes by the caller show
                // up here.
                _file = file;
                _filename = filename;
                _contenttype = contenttype;
            }
            #endregion Constructors

            #region Public Properties
            /// <summary>
            /// Write-only setters. They replace what the constructor stored.
            /// </summary>
            public byte[] File { set { _file = value; } }
            public string FileName { set { _filename = value; } }
            public string ContentType { set { _contenttype = value; } }
            #endregion Public Properties
        }
        #endregion FileParameter
        #endregion Public Structs
    }
    #endregion Public Static Class : MultipartFormDataPost
}
