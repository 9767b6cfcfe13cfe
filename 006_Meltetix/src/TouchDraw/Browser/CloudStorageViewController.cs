/*
 * Builds the cloud connection form as a menu. Each string entry edits one CloudContext value
 * through its own setter action. The Connect entry runs CreateCloudConnectionAction with the
 * drawings controller as its context, which checks those values and uses them. The actions are
 * created once per form and kept in readonly fields.
 */
using System;
using Meltetix.TouchDraw.Browser.Popovers;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.MonoTouch.Menus;
using GalviZo;
using Meltetix.Menus;
using Meltetix.MonoTouch;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
    public class CloudStorageViewController : MTMenuViewController
    {
        private readonly UIBarButtonItem cancel;
        private readonly DrawingsViewController context;
        private readonly SetCloudTitleAction titleAction;
        private readonly SetCloudUserAction userAction;
        private readonly SetCloudPasswordAction passwordAction;
        private readonly SetCloudUrlAction urlAction;
        private readonly CreateCloudConnectionAction createConnectionAction;

        /// <summary>
        /// The form for the drawings browser: the title, address, user name and password, then
        /// the entry that makes the connection.
        /// </summary>
        public CloudStorageViewController(DrawingsViewController aContext) : this(aContext, new StandardMenuGroup("cloudStorage", "Cloud storage"))
        {
        }

        /// <summary>
        /// The group goes to the base constructor first and is filled afterwards. Entries appear in
        /// the order they are added: title, URL, user name, password, then Connect.
        /// </summary>
        private CloudStorageViewController(DrawingsViewController aContext, StandardMenuGroup aForm) : base(aForm, null)
        {
            context = aContext;
            titleAction = new SetCloudTitleAction();
            urlAction = new SetCloudUrlAction();
            userAction = new SetCloudUserAction();
            passwordAction = new SetCloudPasswordAction();
            createConnectionAction = new CreateCloudConnectionAction();
            aForm.AddEntry(new EditStringEntry("title", "Title", titleAction) { Hint = "Title" });
            aForm.AddEntry(new EditStringEntry("url", "URL", urlAction) { Hint = "URL" });
            aForm.AddEntry(new EditStringEntry("user", "User Name", userAction) { Hint = "User Name" });
            aForm.AddEntry(new EditStringEntry("password", "Password", passwordAction) { Hint = "Password", Password = true });
            // The drawings controller passed here is what the connect action casts its context to.
            aForm.AddContextualEntry(context, "Connect", createConnectionAction);

            // Cancel takes the left slot of the navigation bar.
            cancel = new UIBarButtonItem("Cancel", UIBarButtonItemStyle.Bordered, HandleCancel);
            NavigationItem.LeftBarButtonItem = cancel;
        }

        /// <summary>
        /// Which cloud view the browser shows; decided on the first use of its Cloud button.
        /// </summary>
        public CloudStorageState State { get; set; }

        /// <summary>
        /// Only dismisses the form. Values already typed stay in CloudContext, and a later Connect
        /// will see them.
        /// </summary>
        public void HandleCancel(object aSource, EventArgs aEventArgs)
        {
            this.DismissViewController(true, null);
        }
    }
}
