using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using Meltetix.TouchDraw;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Editor;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>The tests that act on the one started program share it, one after another.</summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }

    /// <summary>
    /// The program started in this process as the stand-in's UIApplication.Main starts it (the delegate registered as
    /// "AppDelegate" is made, launched and activated, the main-thread queue runs until idle), but left running: no
    /// WillTerminate. The thread that acts is the main thread, and awaits inside the app come back onto the main-thread
    /// queue as on iOS. Tests act through the app's own buttons, menus and views.
    /// </summary>
    public class AppFixture
    {
        /// <summary>Posts onto the main-thread queue, as UIKit's context does.</summary>
        private sealed class MainQueueContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { UIApplication.SharedApplication.InvokeOnMainThread(() => d(state)); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        private static readonly SynchronizationContext mainContext = new MainQueueContext();

        public AppFixture()
        {
            OnMain(() =>
            {
                Delegate = new AppDelegate();
                Delegate.FinishedLaunching(UIApplication.SharedApplication, null);
                Delegate.OnActivated(UIApplication.SharedApplication);
            });
            WaitFor(() => Browser != null && Browser.DetailViewController != null && Browser.DetailViewController.IsViewLoaded);
        }

        public AppDelegate Delegate { get; private set; }

        public UIWindow Window { get { return Delegate.Window; } }

        /// <summary>The drawings browser on the window.</summary>
        public DrawingsViewController Browser { get { return Delegate.DrawingsViewController; } }

        /// <summary>The editor, once a drawing is opened; null when none is open.</summary>
        public TDDrawingEditorController Editor { get { return Browser.EditorController; } }

        /// <summary>Runs aAction as the main thread would, then the main-thread queue until idle.</summary>
        public void OnMain(Action aAction)
        {
            Meltetix.MonoTouch.Threading.Thread.RegisterCurrentAsMain();
            SynchronizationContext vOld = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(mainContext);
            try {
                aAction();
                MainThreadQueue.RunUntilIdle();
            } finally {
                SynchronizationContext.SetSynchronizationContext(vOld);
            }
        }

        /// <summary>Runs the main-thread queue until aCondition holds (work of other threads included); fails after 10 s.</summary>
        public void WaitFor(Func<bool> aCondition)
        {
            Stopwatch vClock = Stopwatch.StartNew();
            while (true) {
                OnMain(() => { });
                if (aCondition())
                    return;
                Assert.True(vClock.Elapsed < TimeSpan.FromSeconds(10), "the app did not get there in 10 s");
                Thread.Sleep(20);
            }
        }

        /// <summary>Every view on the window, depth first, the window first; later views lie on top.</summary>
        public IEnumerable<UIView> Views(UIView aRoot = null)
        {
            aRoot = aRoot ?? Window;
            return new[] { aRoot }.Concat(aRoot.Subviews.SelectMany(vChild => Views(vChild)));
        }

        /// <summary>The topmost shown view of type T, or null.</summary>
        public T Shown<T>() where T : UIView
        {
            return Views().OfType<T>().LastOrDefault(vView => !vView.Hidden);
        }

        /// <summary>The switch on the editor's info menu row named aName; the menu is opened for it.</summary>
        public UISwitch InfoSwitch(string aName)
        {
            Tap(Editor.DrawingEditor.InfoButton);
            return Views().OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == aName).ContentView.Subviews.OfType<UISwitch>().Single();
        }

        /// <summary>A finger lifts at (x, y) of aView.</summary>
        public void Tap(UIView aView, float x, float y)
        {
            OnMain(() => aView.TouchesEnded(new NSSet(new UITouch(aView, new PointF(x, y))), new UIEvent()));
        }

        /// <summary>A tap on the bar button item, on the toolbar on the window that holds it.</summary>
        public void Tap(UIBarButtonItem aItem)
        {
            UIToolbar vBar = Views().OfType<UIToolbar>().Last(vToolbar => vToolbar.Items != null && vToolbar.Items.Contains(aItem));
            float vWidth = vBar.Bounds.Width / vBar.Items.Length;
            Tap(vBar, Array.IndexOf(vBar.Items, aItem) * vWidth + vWidth / 2, vBar.Bounds.Height / 2);
        }
    }
}
