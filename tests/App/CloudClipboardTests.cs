using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Meltetix.Services.Cloud;
using Meltetix.TouchDraw;
using MonoTouch.UIKit;
using Stubs.Servers;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>The cloud clipboard is reconnected when the started program is activated, on the stand-in server.</summary>
    [Collection("App")]
    public class CloudClipboardTests : IDisposable
    {
        private readonly AppFixture app;
        private readonly TempFolder folder = new TempFolder();

        public CloudClipboardTests(AppFixture aApp)
        {
            app = aApp;
        }

        public void Dispose()
        {
            CloudService.BaseUri = null;
            app.Delegate.App.CloudService = null;
            folder.Dispose();
        }

        /// <summary>The alerts on the window, as they read (title: message [buttons]).</summary>
        private string[] Alerts()
        {
            PropertyInfo vText = typeof(UIView).GetProperty("ScreenText", BindingFlags.NonPublic | BindingFlags.Instance);
            return app.Views().OfType<UIAlertView>().Select(_ => (string)vText.GetValue(_)).ToArray();
        }

        /// <summary>The program comes back to the foreground while its cloud service has no clipboard connected.</summary>
        private CloudService Activate()
        {
            var vManager = new JsonCloudServiceDefinitionManager();
            vManager.Initialize().Wait();
            var vService = new CloudService(vManager);
            app.Delegate.App.CloudService = vService;
            app.OnMain(() => app.Delegate.OnActivated(UIApplication.SharedApplication));
            return vService;
        }

        [Fact]
        public void ActivationReconnectsTheClipboardSetsUpAMissingOneAndAlertsWhenTheServiceIsDown()
        {
            var vServer = new ServiceServer(folder.Path);
            CloudService.BaseUri = vServer.Url + "dav/";
            string vClipboard = folder.Combine("Clipboard");

            // Nothing to reconnect to yet: the user is told and a new clipboard is set up on the service.
            int vAlerts = Alerts().Length;
            CloudService vFirst = Activate();
            app.WaitFor(() => app.Delegate.App.CloudService != vFirst && app.Delegate.App.CloudService.ClipboardFile != null);
            Assert.True(File.Exists(vClipboard));
            Assert.Contains(Alerts().Skip(vAlerts), _ => _.StartsWith("Close Enough"));

            // The clipboard remembered is reconnected by the same service, with nothing to tell.
            vAlerts = Alerts().Length;
            CloudService vSecond = Activate();
            app.WaitFor(() => vSecond.ClipboardFile != null);
            Assert.Equal(new Uri(vServer.Url + "dav/Clipboard"), vSecond.ClipboardFile);
            Assert.Same(vSecond, app.Delegate.App.CloudService);
            Assert.Equal(vAlerts, Alerts().Length);

            // With the service down, both the reconnect and the new set-up fail, and say so.
            vServer.Dispose();
            Activate();
            app.WaitFor(() => Alerts().Skip(vAlerts).Any(_ => _.StartsWith("Cloud Connection Failed")));
            Assert.Contains(Alerts().Skip(vAlerts), _ => _.StartsWith("Close Enough: The cloud clipboard could not be reconnected"));
        }
    }
}
