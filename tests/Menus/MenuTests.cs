/*
 * Shows menus in a window built for each test and checks which entry ran with which context. The
 * constructor clears the static run record, dismisses any popover left behind and shows a window
 * whose root controller holds an anchor view. Tests find the shown table by walking the view tree
 * and tap rows by y, the middles of 44-point rows at 22 and 66. Live search filtering is deferred,
 * so tests run the main-thread queue until the rows change.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Meltetix.Actions;
using Meltetix.Menus;
using Meltetix.MonoTouch.Menus;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Xunit;

namespace Program.Tests.Menus
{
    /// <summary>Menus on the iOS stand-in, in a window of their own.</summary>
    [Collection("Main thread")]
    public class MenuTests
    {
        /// <summary>Records each run as "name:context".</summary>
        public class RecordingAction : ContextualAction
        {
            /// <summary>
            /// Static and shared by every instance, so the constructor clears it before each test.
            /// </summary>
            public static readonly List<string> Runs = new List<string>();
            /// <summary>
            /// Records the entry name and the context it was run with; a null context leaves
            /// nothing after the colon.
            /// </summary>
            public void Invoke(object aContext) { Runs.Add(((ContextualAction)this).Name + ":" + aContext); }
        }

        private readonly UIWindow window = new UIWindow(UIScreen.MainScreen.Bounds);
        private readonly UIViewController host = new UIViewController();
        /// <summary>
        /// The view the popover menus are shown from.
        /// </summary>
        private readonly UIView anchor = new UIView(new RectangleF(10, 60, 40, 40));

        public MenuTests()
        {
            RecordingAction.Runs.Clear();
            // Dismisses a popover left by an earlier test, so Shown finds only this test's views.
            PopoverMenu.EnsureDismissed();
            window.RootViewController = host;
            window.MakeKeyAndVisible();
            host.View.AddSubview(anchor);
        }

        private static Section Tools()
        {
            var vSection = new Section("tools") { Name = "Tools" };
            vSection.Add(new ContextualActionElement<RecordingAction>("copy") { Name = "Copy" });
            vSection.Add(new ContextualActionElement<RecordingAction>("paste") { Name = "Paste" });
            return vSection;
        }

        private static IEnumerable<UIView> All(UIView aView)
        {
            // Lists a view before its subviews, depth-first, so the last match is the one added
            // latest and deepest.
            return new[] { aView }.Concat(aView.Subviews.SelectMany(All));
        }

        private T Shown<T>() where T : UIView
        {
            // Null when no view of that type is on screen, which the dismissal checks rely on.
            return All(window).OfType<T>().LastOrDefault();
        }

        private static void Tap(UIView aView, float x, float y)
        {
            // A tap here is a single TouchesEnded carrying one touch at (x, y) in the view's own
            // coordinates.
            aView.TouchesEnded(new NSSet(new UITouch(aView, new PointF(x, y))), new UIEvent());
        }

        private static string[] Rows(UITableView aTable)
        {
            // The label text of each cell currently in the table, in subview order.
            return aTable.Subviews.OfType<UITableViewCell>().Select(vCell => vCell.TextLabel.Text).ToArray();
        }

        [Fact]
        public void PopoverMenuRunsTheChosenEntryOnTheMenusContextAndShowsAgainAfterADismiss()
        {
            PopoverMenu.Show(Tools(), anchor, "drawing");
            UITableView vTable = Shown<UITableView>();
            Assert.Equal(new[] { "Copy", "Paste" }, Rows(vTable));

            // y 66 is the middle of the second row, so Paste runs with the menu's "drawing"
            // context.
            Tap(vTable, 10, 44 + 22);
            Assert.Equal(new[] { "Paste:drawing" }, RecordingAction.Runs);

            PopoverMenu.EnsureDismissed();
            Assert.Null(Shown<UITableView>());
            // The popover shows again after a dismiss, and with a new context.
            PopoverMenu.Show(Tools(), anchor, "page");
            Tap(Shown<UITableView>(), 10, 22);
            Assert.Equal(new[] { "Paste:drawing", "Copy:page" }, RecordingAction.Runs);
        }

        [Fact]
        public void ModalMenuRunsTheChosenEntryAndShowsAgainAfterDone()
        {
            Section vSection = Tools();
            ModalMenu.Show(vSection, host, "drawing");
            Tap(Shown<UITableView>(), 10, 22);
            Assert.Equal(new[] { "Copy:drawing" }, RecordingAction.Runs);

            UINavigationBar vBar = Shown<UINavigationBar>();
            // Taps 5 points inside the bar's right edge, where the done button is expected; the
            // table is gone afterwards.
            Tap(vBar, vBar.Bounds.Width - 5, 22);
            Assert.Null(Shown<UITableView>());

            // The same section can be shown again, and its rows run with the new context.
            ModalMenu.Show(vSection, host, "page");
            Tap(Shown<UITableView>(), 10, 44 + 22);
            Assert.Equal(new[] { "Copy:drawing", "Paste:page" }, RecordingAction.Runs);
        }

        [Fact]
        public void LiveSearchNarrowsTheRowsAfterTypingStopsAndAnEmptySearchShowsAllAgain()
        {
            Section vSection = Tools();
            vSection.SearchMode = SearchMode.Live;
            // No context is passed, so the runs record "Paste:" with nothing after the colon.
            PopoverMenu.Show(vSection, anchor);
            UISearchBar vSearch = Shown<UISearchBar>();
            UITableView vTable = Shown<UITableView>();

            vSearch.InsertText("PA");
            // Right after typing both rows remain, since filtering waits for the timer.
            Assert.Equal(new[] { "Copy", "Paste" }, Rows(vTable));
            // The filter runs on the main thread once the timer fires, however busy the machine.
            for (int i = 0; i < 20 && Rows(vTable).Length == 2; i++)
                MainThreadQueue.RunUntilIdle();
            // The uppercase query still keeps "Paste", which has moved up to the first row.
            Assert.Equal(new[] { "Paste" }, Rows(vTable));

            Tap(vTable, 10, 22);
            Assert.Equal(new[] { "Paste:" }, RecordingAction.Runs);

            // Clearing the text brings all rows back at once, with no queue run needed.
            vSearch.Text = "";
            vSearch.InsertText("");
            Assert.Equal(new[] { "Copy", "Paste" }, Rows(vTable));

            // An entry with no name is left out of a search rather than stopping it.
            vSection.Add(new Element("spacer"));
            // An entry with no name is now in the section; the search must still narrow to "Copy".
            vSearch.InsertText("CO");
            for (int i = 0; i < 20 && Rows(vTable).Length != 1; i++)
                MainThreadQueue.RunUntilIdle();
            Assert.Equal(new[] { "Copy" }, Rows(vTable));

            // A search that matches nothing shows no row.
            vSearch.InsertText("XY");
            // Runs the queue until no row is left, at most 20 times.
            for (int i = 0; i < 20 && Rows(vTable).Length != 0; i++)
                MainThreadQueue.RunUntilIdle();
            Assert.Empty(Rows(vTable));
        }

        [Fact]
        public void EntryMenuRunsTheChosenEntryOnItsContextWithAGroupAsASectionOfItsEnabledEntries()
        {
            var vMenu = new StandardMenuGroup("edit", "Edit");
            vMenu.AddContextualEntry("drawing", "copy", new RecordingAction());
            // The arrange group shows only enabled entries, so the nested group whose third
            // argument returns false is left out.
            var vArrange = new StandardMenuGroup("arrange", "Arrange") { ShowOnlyEnabled = true };
            vArrange.AddEntry(new StandardMenuGroup("hidden", "Hidden", () => false));
            vArrange.AddContextualEntry("selection", "front", new RecordingAction());
            vArrange.AddContextualEntry("selection", "back", new RecordingAction());
            vMenu.AddEntry(vArrange);
            var vController = new MTMenuViewController(vMenu, null);
            window.RootViewController = new UINavigationController(vController);
            // Lets the controller finish loading its table before the rows are read.
            MainThreadQueue.RunUntilIdle();

            UITableView vTable = vController.TableView;
            // The rows show the entry names, with the arrange group's entries following the first
            // group's.
            Assert.Equal(new[] { "copy", "front", "back" }, Rows(vTable));
            // y 120 lies past the first section's one row and a 10-point gap, in the second
            // section's second row, by the test's own layout; both arrange entries have the
            // "selection" context.
            Tap(vTable, 10, 44 + 10 + 44 + 22);
            Tap(vTable, 10, 22);
            // The recorded names are empty here, so only the contexts show, in tap order.
            Assert.Equal(new[] { ":selection", ":drawing" }, RecordingAction.Runs);
        }
    }
}
