namespace Meltetix.Document
{
    /// <summary>
    /// What to do when a new entry would take a name that is in use.
    /// </summary>
    public enum ConflictOption
    {
        /// <summary>
        /// Give the new entry the name with a number added ("Name 2.ext").
        /// </summary>
        CreateNewWithSuffix
    }
}
