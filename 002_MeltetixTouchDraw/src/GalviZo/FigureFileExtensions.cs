using System.IO;
using System.Linq;
using Meltetix.MonoTouch.VFS;
using Meltetix.TouchDraw.Browser;

namespace GalviZo
{
    public static class FigureFileExtensions
    {
        private const string PREVIEW_PROVIDER = "PreviewProvider";

        /// <summary>
        /// Gives the file the provider its preview comes from.
        /// </summary>
        public static void Initialize(this VFSFile aFile, VFSFilePreviewProvider aProvider)
        {
            aFile.UserInfo[PREVIEW_PROVIDER] = aProvider;
        }

        /// <summary>
        /// Deletes the preview kept for the file, by the provider it was given, else the app's.
        /// </summary>
        public static void DeletePreview(this VFSFile aFile)
        {
            object vProvider;
            aFile.UserInfo.TryGetValue(PREVIEW_PROVIDER, out vProvider);
            DefaultPreviewProvider vDefault = vProvider as DefaultPreviewProvider ?? TDFilePreviewProvider.INSTANCE;
            vDefault.DeletePreviewImage(aFile);
        }

        /// <summary>
        /// The entry of the tree under the directory whose path is aPath (the directory itself for
        /// its own path), or null when there is none.
        /// </summary>
        public static VFSFile FindFile(this VFSDirectory aDirectory, string aPath)
        {
            string vRoot = aDirectory.Path.TrimEnd(Path.DirectorySeparatorChar);
            if (aPath == vRoot)
                return aDirectory;
            if (aPath == null || !aPath.StartsWith(vRoot + Path.DirectorySeparatorChar))
                return null;
            VFSFile vFile = aDirectory;
            foreach (string vName in aPath.Substring(vRoot.Length + 1).Split(Path.DirectorySeparatorChar)) {
                VFSDirectory vDirectory = vFile as VFSDirectory;
                vFile = vDirectory == null ? null : vDirectory.Children.FirstOrDefault(vChild => vChild.LocalName == vName);
                if (vFile == null)
                    return null;
            }
            return vFile;
        }
    }
}
