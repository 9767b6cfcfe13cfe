/*
 * Base menu element holding an id, an optional bundle, a display name and links to its parent
 * section, the menu controller and a navigation controller. The table source asks it for a cell,
 * which it builds new from CellId and ConfigureCell. The source calls HandleAsync on a tap and
 * HandleEditingAsync on a delete, then acts on the returned MenuAction. Subclasses override these
 * hooks; Section sets Parent when an element is added and passes Controller and
 * NavigationController down when it is attached to a controller.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.Foundation;
using MonoTouch.UIKit;

using Meltetix;

namespace Meltetix.Menus
{
    public class Element : IDisposable
    {
        /// <summary>
        /// Set through Parent by Section.Add and Insert; subclasses read it to reach the section's
        /// context.
        /// </summary>
        public Section parent;
        public readonly string id;
        public readonly string bundle;
        /// <summary>
        /// Display text; writing the field directly skips the refresh that the Name setter
        /// performs.
        /// </summary>
        public string name;

        MenuViewController controller;
        UINavigationController navigationController;
        
        public Element (string id)
            : this(id, null)
        {
        }
        
        public Element (string id, string bundle)
        {
            this.id = id;
            this.bundle = bundle;
        }
        
        public String Id { get { return id; } }
        public virtual string CellId { get { return "Element"; } }
        public Section Parent { set { parent = value; } }
        public virtual MenuViewController Controller { set { controller = value; } }
        public UINavigationController NavigationController { set { navigationController = value; } }
        /// <summary>
        /// Section reads this to hand its own navigation controller to its children before clearing
        /// it.
        /// </summary>
        internal UINavigationController ExplicitNavigationController { get { return navigationController; } }

        public String Bundle { get { return bundle; } }
        
        virtual public string Name
        {
            // The menu refreshes only once a controller is attached; before that, the new name
            // shows on the next reload.
            set { name = value; if (controller != null) controller.Refresh (); }
        }
        virtual public string Details { get { return null; } }
        virtual public string ImagePath { get { return null; } }
        virtual public UIImage Icon { get { return null; } }
        virtual public bool CanDelete { get { return false; } }

        /// <summary>
        /// The context the element belongs to; null shows it in every context.
        /// </summary>
        virtual public object Context { get { return null; } }

        /// <summary>
        /// Runs when the element's row is tapped; the result tells the menu what to do next.
        /// </summary>
        virtual public Task<MenuAction> HandleAsync ()
        {
            return Task.FromResult (MenuAction.Nothing);
        }

        /// <summary>
        /// Runs when the element's row is deleted.
        /// </summary>
        virtual public Task<MenuAction> HandleEditingAsync ()
        {
            return Task.FromResult (MenuAction.Nothing);
        }

        /// <summary>
        /// A new cell of the element's cell id, configured for the element.
        /// </summary>
        public UITableViewCell GetCell (UITableView tableView)
        {
            // Cells are never dequeued: every call makes a new cell, so no state carries over from
            // another row.
            var cell = new UITableViewCell (UITableViewCellStyle.Value1, CellId);
            ConfigureCell (cell);
            return cell;
        }
        
        #region IDisposable implementation
        public void Dispose ()
        {
            Dispose (true);
        }
        
        protected virtual void Dispose (bool disposing)
        {
            // Only drops the references; the section, controller and navigation controller are not
            // disposed here.
            if (disposing)
            {
                this.parent = null;
                this.controller = null;
                this.navigationController = null;
            }
        }
        #endregion
        
        virtual public void Removed ()
        {
        }
        
        virtual protected void ConfigureCell (UITableViewCell cell)
        {
            cell.TextLabel.Text = name;
        }
    }
}
