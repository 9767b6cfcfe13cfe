/*
 * Offers one shared instance with four events for renamed and updated files and directories. The
 * internal On methods raise these events with the changed entry and either its previous name or
 * whether it is new.
 */
namespace GalviZo
{
    /// <summary>
    /// Events of every directory of the file system in one place, for views that follow
    /// entries wherever they are.
    /// </summary>
    public class VFSEvents
    {
        public static readonly VFSEvents Instance = new VFSEvents();

        public event FileRenamed FileRenamed;
        public event FileUpdated FileUpdated;
        public event DirectoryRenamed DirectoryRenamed;
        public event DirectoryUpdated DirectoryUpdated;

        internal void OnFileRenamed(VFSFile aFile, string aPreviousName)
        {
            // Raising an event with no handler attached would throw NullReferenceException, so
            // each On method checks first and does nothing when nobody listens.
            if (FileRenamed != null)
                FileRenamed(aFile, aPreviousName);
        }

        internal void OnFileUpdated(VFSFile aFile, bool aIsNew)
        {
            if (FileUpdated != null)
                FileUpdated(aFile, aIsNew);
        }

        internal void OnDirectoryRenamed(VFSDirectory aDirectory, string aPreviousName)
        {
            if (DirectoryRenamed != null)
                DirectoryRenamed(aDirectory, aPreviousName);
        }

        internal void OnDirectoryUpdated(VFSDirectory aDirectory, bool aIsNew)
        {
            if (DirectoryUpdated != null)
                DirectoryUpdated(aDirectory, aIsNew);
        }
    }
}
