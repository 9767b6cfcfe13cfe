/*
 * Selects whether a menu has a search bar and when typed text filters rows.
 */
namespace Meltetix.Menus
{
    public enum SearchMode
    {
        None,
        Explicit,
        Live
    }
}
