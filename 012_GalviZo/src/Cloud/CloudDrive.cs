using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GalviZo.Cloud
{
    /// <summary>
    /// A file or folder as a cloud drive's service lists it.
    /// </summary>
    public class CloudEntry
    {
        /// <summary>
        /// What the service knows the entry by: its path, or its id.
        /// </summary>
        public string Id { get; set; }

        public string Name { get; set; }

        public bool IsDirectory { get; set; }

        public long Length { get; set; }

        public DateTime Modified { get; set; }

        /// <summary>
        /// Where the service hands out a file's contents, for services that give such an address.
        /// </summary>
        public string Link { get; set; }
    }

    /// <summary>
    /// The calls the folders of a cloud drive make on its service, through the service's client.
    /// </summary>
    public interface CloudDrive
    {
        Task<IList<CloudEntry>> ListAsync(CloudEntry aFolder);

        Task<byte[]> ReadAsync(CloudEntry aFile);

        /// <summary>
        /// Stores the data as the file of that name in the folder; aFile is the file when it is
        /// there already, else null. The result is the file as stored.
        /// </summary>
        Task<CloudEntry> WriteAsync(CloudEntry aFolder, string aName, CloudEntry aFile, byte[] aData);

        Task<CloudEntry> CreateFolderAsync(CloudEntry aFolder, string aName);

        Task DeleteAsync(CloudEntry aEntry);
    }
}
