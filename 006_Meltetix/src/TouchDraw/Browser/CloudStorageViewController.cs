using System;
using Meltetix.TouchDraw.Browser.Popovers;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.MonoTouch.Menus;
using GalviZo;
using Meltetix.TouchDraw.Browser.Views;
using Meltetix.Menus;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Controls;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
    /// <summary>
    /// Form for entering a WebDAV connection; each field is bound to one of the Set*Action
    /// instances above.
    /// </summary>
    public class CloudStorageViewController : MTMenuViewController
    {
        private readonly UIBarButtonItem cancel;
        private readonly DrawingsViewController context;
        private readonly SetCloudTitleAction titleAction;
        private readonly SetCloudUserAction userAction;
        private readonly SetCloudPasswordAction passwordAction;
        private readonly SetCloudUrlAction urlAction;
        private readonly CreateWebdavV2ConnectionAction createWebdavV2Connection;

        /// <summary>
        /// Dismissing the form does not clear what has already been written to CloudContext.
        /// </summary>
        public void HandleCancel(object aSource, EventArgs aEventArgs)
        {
            this.DismissViewController(true, null);
        }
    }
}
