using System;
using System.IO;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// Reading image data from files.
    /// </summary>
    public static class ImageUtils
    {
        /// <summary>
        /// The bytes of the file at aPath, or null when it can't be read.
        /// </summary>
        public static byte[] SafeLoadData(string aPath)
        {
            try
            {
                return File.ReadAllBytes(aPath);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
