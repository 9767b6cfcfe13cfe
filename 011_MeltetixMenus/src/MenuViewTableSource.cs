/*
 * Table source that draws a Section's visible element list in one table section and turns taps,
 * accessory taps and delete swipes into MenuAction results. Each result picks a follow-up:
 * deselect and dismiss, deselect and reload, or reload and then run the second-to-last row.
 * RefreshTable reloads the attached TableView and raises Refreshed, which MenuViewController
 * forwards.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.Menus
{
    /// <summary>
    /// What the menu does after an element handles a tap, an accessory tap or a delete.
    /// </summary>
    public enum MenuAction
    {
        Nothing,
        ClearSelectionAndDismiss,
        ClearSelectionAndRefresh,
        /// <summary>
        /// Reloads, then selects and runs the row before last.
        /// </summary>
        ClearRefreshAndSelectSecondToLast
    }

    public partial class MenuViewTableSource : UITableViewSource
    {
        Section section;

        public MenuViewTableSource ()
        {
        }
        
        /// <summary>
        /// Because this is async void, UIKit returns at once and the follow-up runs when the
        /// element's task completes.
        /// </summary>
        public override async void RowSelected (UITableView tableView, NSIndexPath indexPath)
        {
            // The row index maps into the section's visible list, the same list RowsInSection
            // counts, so filtered rows line up with table rows.
            Element element = section[indexPath.Row];
            MenuAction menuAction = await element.HandleAsync ();
            switch (menuAction) {
                case MenuAction.ClearSelectionAndDismiss:
                    ClearSelectionAndDismiss (tableView, indexPath);
                    break;
                case MenuAction.ClearSelectionAndRefresh:
                    ClearSelectionAndRefresh (tableView, indexPath);
                    break;
                case MenuAction.ClearRefreshAndSelectSecondToLast:
                    ClearRefreshAndSelectSecondToLast (tableView, indexPath);
                    break;
                default:
                    break;
            }
        }

        public override async void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath)
        {
            Element element = section [indexPath.Row];
            // With no listener the accessory tap does nothing, not even deselection.
            if (AccessoryPressedAsync != null) {
                var menuAction = await AccessoryPressedAsync (indexPath, element);
                switch (menuAction) {
                    case MenuAction.ClearSelectionAndDismiss:
                        ClearSelectionAndDismiss (tableView, indexPath);
                        break;
                    case MenuAction.ClearSelectionAndRefresh:
                        ClearSelectionAndRefresh (tableView, indexPath);
                        break;
                    case MenuAction.ClearRefreshAndSelectSecondToLast:
                        ClearRefreshAndSelectSecondToLast (tableView, indexPath);
                        break;
                    default:
                        break;
                }
            }
        }
        
        void ClearSelectionAndDismiss(UITableView tableView, NSIndexPath indexPath)
        { 
            tableView.DeselectRow (indexPath, true);
            // The empty check sits inside the Refreshed check, so it runs only when Refreshed has
            // a listener; MenuViewController subscribes to both events.
            if (Refreshed != null) {
                Refreshed ();
                if (section.Count == 0 && NothingToSelect != null)
                    NothingToSelect ();
            }

            // The search is cleared last, and without a reload; the filtered list is rebuilt from
            // the context alone.
            section.ClearSearchCriteria ();
        }
        
        void ClearSelectionAndRefresh(UITableView tableView, NSIndexPath indexPath)
        {
            // The reload comes first, so the tapped element's cell is rebuilt by ConfigureCell.
            RefreshTable ();
            tableView.DeselectRow (indexPath, true);
        }

        void ClearRefreshAndSelectSecondToLast(UITableView tableView, NSIndexPath indexPath)
        {
            RefreshTable ();
            SelectSecondToLast (tableView, indexPath);
        }

        async void SelectSecondToLast(UITableView tableView, NSIndexPath indexPath)
        {
            // Uses the table's row count after the reload, and fewer than two rows does nothing.
            // Example: with 5 rows, row 3 is selected and run.
            int rows = tableView.NumberOfRowsInSection (indexPath.Section);
            // The selected row is always placed in table section 0.
            int sectionNumber = 0;
            if (rows < 2)
                return;

            InvokeOnMainThread (() => tableView.SelectRow (NSIndexPath.FromRowSection (rows - 2, sectionNumber), true, UITableViewScrollPosition.None));

            Element element = section [rows - 2];
            // The element's returned MenuAction is ignored here, so no further follow-up runs.
            await element.HandleAsync ();
        }
                
        public event Action Refreshed;
        public event Action NothingToSelect;
        public event Func<NSIndexPath, Element, Task<MenuAction>> AccessoryPressedAsync;
        
        public Section Section { get { return section; } set { section = value; } }

        /// <summary>
        /// The table the source fills; RefreshTable reloads it.
        /// </summary>
        public UITableView TableView { get; set; }

        /// <summary>
        /// Counts the section's visible list; with no section the table is empty.
        /// </summary>
        public override int RowsInSection (UITableView tableView, int sectionIndex)
        {
            return section == null ? 0 : section.Count;
        }

        public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
        {
            // The element builds a new cell on every call.
            return section [indexPath.Row].GetCell (tableView);
        }

        public void RefreshTable ()
        {
            if (TableView != null)
                TableView.ReloadData ();
            if (Refreshed != null)
                Refreshed ();
        }

        /// <summary>
        /// Only deletes are handled: the element decides what deletion means and returns the
        /// follow-up.
        /// </summary>
        public override async void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath)
        {
            switch (editingStyle)
            {
                case UITableViewCellEditingStyle.Delete:
                    Element element = section [indexPath.Row];
                    switch (await element.HandleEditingAsync())
                    {
                            case MenuAction.ClearSelectionAndDismiss:
                                ClearSelectionAndDismiss(tableView, indexPath);
                                break;
                            case MenuAction.ClearSelectionAndRefresh:
                                ClearSelectionAndRefresh(tableView, indexPath);
                                break;
                            case MenuAction.ClearRefreshAndSelectSecondToLast:
                                ClearRefreshAndSelectSecondToLast (tableView, indexPath);
                                break;
                            default:
                                break;
                    }
                    break;
                case UITableViewCellEditingStyle.None:
                case UITableViewCellEditingStyle.Insert:
                default:
                    break;
            }
        }
    }
}
