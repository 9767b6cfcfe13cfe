/*
 * Turns the values collected in CloudContext into a new root directory of the cloud store, but
 * only after checking that each value is present.
 */
using Meltetix.Actions;
using Meltetix.Cloud.WebDav;
using Meltetix.Common.Cloud;
using Meltetix.MonoTouch;
using GalviZo;

namespace Meltetix.TouchDraw.Browser.Actions
{
    public class CreateCloudConnectionAction : ContextualAction
    {
        public CreateCloudConnectionAction()
        {
        }


        /// <summary>
        /// aContext must be a DrawingsViewController, or the cast throws. The four checks run in
        /// the order URL, title, user, password. The first null or empty value shows a single
        /// failure HUD and stops, so nothing is added.
        /// </summary>
        public void Invoke(object aContext)
        {
            var context = (DrawingsViewController)aContext;

            if (string.IsNullOrEmpty(CloudContext.URL))
            {
                HUD.FailureHUDForView(context.View, "Please enter valid URL", 1.0);

                return;
            }
            if (string.IsNullOrEmpty(CloudContext.Title))
            {
                HUD.FailureHUDForView(context.View, "Please enter valid Title", 1.0);

                return;
            }
            if (string.IsNullOrEmpty(CloudContext.User))
            {
                HUD.FailureHUDForView(context.View, "Please enter valid User Name", 1.0);

                return;
            }
            if (string.IsNullOrEmpty(CloudContext.Password))
            {
                HUD.FailureHUDForView(context.View, "Please enter valid Password", 1.0);

                return;
            }
            // The root is added only once all four values are present. The controller's cloud sync
            // refresh then runs with a null argument.
            VFSAgent.Instance.CloudStorage.AddRootDirectory(CloudContext.URL, CloudContext.Title, CloudContext.User, CloudContext.Password);
            context.HandleCloudSyncRefresh(null);
        }
    }
}
