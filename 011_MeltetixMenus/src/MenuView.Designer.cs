using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.Menus
{
}
