/*
 * Pairs a file's downloaded bytes with the metadata from the reply header, as DropboxApi.GetFile
 * builds it, and keeps the array it is given.
 */
namespace Meltetix.Cloud.Dropbox
{
   public class FileData
   {
      private readonly byte[] data;
      private readonly Metadata metadata;

      public FileData(byte[] data, Metadata metadata)
      {
         this.data = data;
         this.metadata = metadata;
      }

      public byte[] Data { get  { return data; } }
      public Metadata Metadata { get { return metadata; } }
   }
}
