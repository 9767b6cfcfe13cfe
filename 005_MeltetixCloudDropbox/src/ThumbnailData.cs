/*
 * Pairs a thumbnail's bytes with the file's metadata, keeps the array it is given, and never
 * changes after construction.
 */
namespace Meltetix.Cloud.Dropbox
{
   public class ThumbnailData
   {
      private readonly byte[] data;
      private readonly Metadata metadata;

      public ThumbnailData(byte[] data, Metadata metadata)
      {
         this.data = data;
         this.metadata = metadata;
      }

      public byte[] Data { get  { return data; } }
      public Metadata Metadata { get { return metadata; } }
   }
}
