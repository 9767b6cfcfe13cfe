namespace Meltetix.Adapters
{
    /// <summary>
    /// Something that refreshes itself from the state it shows.
    /// </summary>
    public interface Updatable
    {
        void Update();
    }
}
