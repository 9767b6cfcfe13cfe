/*
 * Contract for anything that exposes a root section of menu elements.
 */
using Meltetix;

namespace Meltetix.Menus
{
    public interface Menu
    {
        Section Root { get; }
    }
}
