/*
 * Contract for presenting a section modally over a controller. In the standard service, ShowAsync
 * completes with true once the menu is dismissed and returns false at once while another menu is
 * open.
 */
using System.Threading.Tasks;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public interface ModalMenuService
    {
        void Show(Section section, UIViewController relativeToController,
                                object context = null,
                                UITableViewStyle style = UITableViewStyle.Grouped);

        Task<bool> ShowAsync(Section section, UIViewController relativeToController,
                                      object context = null,
                                      UITableViewStyle style = UITableViewStyle.Grouped,
                                      bool showDone = false);
    }
}
