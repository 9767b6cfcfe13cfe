using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace IxdeRia.Core
{
    /// <summary>
    /// Reads a figure from a stream in one format. The loaders for tagged content ("image") are
    /// registered by their tag name.
    /// </summary>
    public abstract class FigureLoader
    {
        private static readonly Dictionary<string, Type> loadersByTagName = new Dictionary<string, Type>();

        /// <summary>
        /// aLoaderType is the FigureLoader type that loads content tagged aTagName; a later
        /// registration for the same tag replaces an earlier one.
        /// </summary>
        public static void RegisterByTagName(string aTagName, Type aLoaderType)
        {
            loadersByTagName[aTagName] = aLoaderType;
        }

        public abstract Task<Figure> LoadFromStreamAsync(Stream aStream);
    }
}
