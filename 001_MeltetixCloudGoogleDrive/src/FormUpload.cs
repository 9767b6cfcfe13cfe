/*
 * Holds one file for a form upload: its bytes, plus an optional file name and content type. The
 * properties can only be set from outside, so the values stay in private fields.
 */
namespace Meltetix.Cloud.GoogleDrive
{
    public static class FormUpload
    {
        public class FileParameter
        {
            private byte[] file;
            private string filename;
            private string contenttype;

            /// <summary>
            /// Each shorter constructor passes null for what it leaves out, down to the
            /// three-argument one, which alone sets the properties.
            /// </summary>
            public FileParameter(byte[] file) : this(file, null){}
            public FileParameter(byte[] file, string filename) : this(file, filename, null) { }
            public FileParameter(byte[] file, string filename, string contenttype)
            {
                File = file;
                FileName = filename;
                ContentType = contenttype;
            }

            #region Properties

            public byte[] File
            {
                set { file = value; }
            }

            public string FileName
            {
                set { filename = value; }
            }
            public string ContentType
            {
                set { contenttype = value; }
            }

            #endregion

        }
    }
}
