namespace GalviZo
{
    /// <summary>
    /// Whether a directory's entries are read, and where from.
    /// </summary>
    public enum DataLoadedState
    {
        NotLoaded,
        LoadedFromCache,
        Loaded
    }
}
