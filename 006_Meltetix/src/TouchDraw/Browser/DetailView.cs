/*
 * Builds the browser screen's views in code, all from Initialize in the constructor: a grey
 * background, the file grid, a loading placeholder, a bottom toolbar, and a titled top toolbar
 * with a shadow strip. The grid's callbacks drive the rest: page changes create, resize or remove
 * a page control, and folder updates add or remove the placeholder. LayoutSubviews rearranges the
 * top toolbar's buttons on each pass to fit the width. Button taps go to the owning controller's
 * parent controller.
 */
using System;
using System.Drawing;
using Meltetix.MonoTouch.VFS;
using GalviZo;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Actions;
using Meltetix.TouchDraw.Browser.Commands;
using Meltetix.TouchDraw.Registration;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	public partial class DetailView : UIView
	{
		public UIBarButtonItem FeedbackButton { get { return this.feedbackButton; } }
		public UIBarButtonItem GlobalSettingsButton { get { return this.globalSettingsButton; } }
		public UIBarButtonItem NewDrawingButton { get { return this.newDrawingButton; } }
		public UIBarButtonItem ShareMoveButton { get { return this.shareMoveButton; } }

		public VFSBrowserView BrowserView { get { return this.browserView; } }

		/// <summary>
		/// The toolbar under the grid, with the browser's buttons.
		/// </summary>
		public MTToolbar BottomToolbar { get { return this.bottomToolbar; } }

		/// <summary>
		/// Keeps the array and also pushes it to the top toolbar, so LayoutSubviews can swap the
		/// left-hand buttons just by assigning this property.
		/// </summary>
		public UIBarButtonItem[] TopToolbarItems 
		{ 
			set 
			{ 
				topToolbarItems = value;
				topToolbar.Items = value; 
			} 
		}

		public string Title
		{
			set { topToolbar.Title = value; }
		}
		
		private readonly DetailViewController controller;
		private UIView background;
		private MTToolbar bottomToolbar;
		private VFSBrowserView browserView;
		private UIBarButtonItem duplicateButton;
		private UIBarButtonItem feedbackButton;
		private UIBarButtonItem globalSettingsButton;
		private UIBarButtonItem importButton;
		private UIBarButtonItem shareMoveButton;
		private MTGradientView navigationShadow;
		private UIBarButtonItem newDrawingButton;
		private UIPageControl pageControl;
		private MTTitledToolbar topToolbar;
		private UIBarButtonItem[] topToolbarItems;
		/// <summary>
		/// Placeholder laid over the grid while a folder is still loading; Initialize creates it,
		/// but only ShowEmptyView adds it as a subview.
		/// </summary>
		private EmptyDirectoryView edv;
		
		public DetailView (RectangleF aRect, DetailViewController aController) : base (aRect)
		{
			this.controller = aController;

			Initialize ();
		}

		public override void LayoutSubviews () 
		{
			RectangleF vBounds = Bounds;
			
			float vCenterX = vBounds.Width / 2;
			float vRight = vBounds.Right - 7;
			// The wide layout is used when the share button, at its current width, still ends at
			// least 90 points right of center. On a 1024-wide view with the button at 40 this is
			// 1017 - 40 = 977 against 602, so true. On a 400-wide view with the button at 110 it
			// is 283 against 290, so the narrow layout is used. The width set below feeds the next
			// pass's test.
			bool shouldShowNewButton = ((this.ShareMoveButton != null) && (vRight - this.ShareMoveButton.Width >= (vCenterX + 90)));

			// The share button is disabled on every layout pass, whichever branch follows.
			if (this.ShareMoveButton != null)
				this.ShareMoveButton.Enabled = false;
			
			if (shouldShowNewButton)
			{
				if (this.NewDrawingButton != null)
					this.NewDrawingButton.Enabled = false;

				if (this.ShareMoveButton != null)
				{
					// In the wide layout, feedback and settings stay on the left. The new-drawing
					// button, disabled above, moves to the right beside a 40-point share button.
					UIBarButtonItem[] vItem = {this.FeedbackButton, this.GlobalSettingsButton};
					this.TopToolbarItems = vItem;
					
					this.ShareMoveButton.Width = 40;
					
					UIBarButtonItem[] vNewItems = {this.NewDrawingButton, this.ShareMoveButton};
					topToolbar.RightItems = vNewItems;
				}
			}
			else 
			{
				// In the narrow layout, all three buttons go back on the left and the share button
				// sits alone on the right at 110 points.
				UIBarButtonItem[] vTopToolbarItems = {this.NewDrawingButton, this.FeedbackButton, this.GlobalSettingsButton};
				this.TopToolbarItems = vTopToolbarItems;
				if (this.ShareMoveButton != null)
				{
					this.ShareMoveButton.Width = 110;

					UIBarButtonItem[] vNewItems = {this.ShareMoveButton};
					topToolbar.RightItems = vNewItems;
				}
			}
		}
		
		private void Initialize ()
		{
			BackgroundColor = new UIColor (0.7f, 0.7f, 0.7f, 1.0f);	

			RectangleF vBounds = Bounds;
			background = new UIView (vBounds) 
			{
				AutoresizingMask = UIViewAutoresizing.All,
				BackgroundColor = new UIColor (0.3f, 0.3f, 0.3f, 1.0f),
			};
			AddSubview (background);
			
			int vBrowserHeight = (int)vBounds.Height - (int)BrowserToolbar.DefaultHeight;
			// The grid shows the user's documents root and makes a VFSFileView for each entry with
			// the shared preview provider. It lists entries through a factory that merges the
			// plain and preview list factories, using the app's preview and temp folders.
			browserView = new VFSBrowserView (new RectangleF (0, GetTop (), vBounds.Width, vBrowserHeight), TDConstants.VirtualDocumentsDirectory, aFile => new VFSFileView (aFile, TDFilePreviewProvider.INSTANCE), VFSBrowserView.CreateMergedVFSListViewFactory (VFSBrowserView.CreatePlainVFSListViewFactory (), VFSBrowserView.CreatePreviewVFSListViewFactory (TDApp.Singleton.PreviewDirectory, TDApp.Singleton.TempDirectory)));
			browserView.ContinuousPaging = Preferences.General.ContinuousPaging;
			browserView.UpdatePageCountIfNeeded = false;
			browserView.AutoresizingMask = UIViewAutoresizing.FlexibleWidth | UIViewAutoresizing.FlexibleHeight;
			browserView.IndicateLoading = true;
			browserView.CommandHandler = new RemoteCommand ();
			browserView.DirectoryUpdatedHandler = delegate () {
				this.HandleDirectoryContentsChanged ();
			};
			browserView.PageChangedHandler = (aPage, aPages) => { this.HandleBrowserViewChanged (aPage, aPages); };
			browserView.FirstPageChangedHandler = delegate(int aPage) {
				if (browserView.Page == 0 && pageControl != null)
					pageControl.CurrentPage = aPage;
			};
			browserView.LastPageChangedHandler = delegate(int aPage) {
				if (browserView.Page == browserView.Pages - 1 && pageControl != null)
					pageControl.CurrentPage = aPage;
			};
			// With continuous paging the dots follow scrolling: at either end they show the grid's
			// FirstPage or LastPage, and otherwise its Page.
			browserView.DidScrollHandler = delegate (UIScrollView aScrollView) {
				if (browserView.ContinuousPaging && pageControl != null)
				{
					if (browserView.Page == 0)
						pageControl.CurrentPage = browserView.FirstPage;
					else if (browserView.Page == browserView.Pages - 1)
						pageControl.CurrentPage = browserView.LastPage;
					else
						pageControl.CurrentPage = browserView.Page;
				}
			};
			
			AddSubview (browserView);
			
			string vLoadingFromTitle = "Loading From " + Meltetix.TouchDraw.Registration.Product.TD.GetString ();
			edv = new EmptyDirectoryView (new RectangleF (0, GetTop (), vBounds.Width, vBrowserHeight), 10);
			edv.FlexColumn = 1;
			edv.TitleLabel.Text = vLoadingFromTitle;
			edv.DescriptionLabel.Text = "Please wait.";

			bottomToolbar = new MTToolbar (new RectangleF (0, vBounds.Height - BrowserToolbar.DefaultHeight, vBounds.Width, BrowserToolbar.DefaultHeight)) {
				AutoresizingMask = UIViewAutoresizing.FlexibleWidth | UIViewAutoresizing.FlexibleTopMargin
			};
			bottomToolbar.SetBackgroundImage (ThemeManager.BrowserBottomToolbarBackground);
			AddSubview (bottomToolbar);

			newDrawingButton = new UIBarButtonItem (ThemeManager.Standard.ButtonBrowserPlus, UIBarButtonItemStyle.Plain, (o, e) => controller.ParentController.InsertDrawingButtonPush());
			// The mail icon variant depends on whether the product string starts with "NSE". A tap
			// opens feedback when there are no company preferences, and help otherwise.
			feedbackButton = new UIBarButtonItem ((Meltetix.TouchDraw.Registration.Product.TD.GetString ().StartsWith ("NSE")) ? ThemeManager.Standard.ButtonBrowserEmailNse : ThemeManager.Standard.ButtonBrowserEmail, UIBarButtonItemStyle.Plain, (object aSender, EventArgs aEventArgs) => {
				if (TDApp.CompanyPreferences == null)
					controller.ParentController.ShowFeedbackViewController ();
				else
					controller.ParentController.ShowHelpViewController ();
			});
			globalSettingsButton = new UIBarButtonItem (ThemeManager.Standard.ButtonBrowserGear, UIBarButtonItemStyle.Plain, (o, e) => controller.ParentController.GlobalSettingsButtonPush ());
			shareMoveButton = new UIBarButtonItem ("Move", UIBarButtonItemStyle.Plain, (o, e) => controller.ParentController.ShareOrMoveButtonPush());
			UIBarButtonItem[] vTopToolbarItems = { newDrawingButton, feedbackButton, globalSettingsButton };
			
			navigationShadow = new MTGradientView (new RectangleF (0, GetTop () - 12, vBounds.Width, 12)) { 
				AutoresizingMask = UIViewAutoresizing.FlexibleWidth, AutoresizesSubviews = true, 
				Hidden = false
			};
			AddSubview (navigationShadow);

			RectangleF vToolBarFrame = new RectangleF (0, 0, vBounds.Width, GetTop ());

			topToolbar = new MTTitledToolbar (new RectangleF (0, 0, vToolBarFrame.Width, vToolBarFrame.Height)) { AutoresizingMask = UIViewAutoresizing.FlexibleWidth };
			// The toolbar starts with the browser's title and the new-drawing, feedback and
			// settings buttons. Its left button collapses or expands the folders pane through the
			// controller.
			topToolbar.UpdateToolbarDisplay (browserView.Title, controller.Lazy, vTopToolbarItems, null, UIBarButtonItemStyle.Plain);
			topToolbar.LeftButton.Image = ThemeManager.BrowserCollapseExpandLeftRight;
			topToolbar.LeftButton.Action = controller.CollapseExpandSplitPane;
			
			AddSubview (topToolbar);
		}
		
		/// <summary>
		/// The browser starts below the top toolbar.
		/// </summary>
		private float GetTop ()
		{
			return BrowserToolbar.DefaultHeight;
		}

		private void HandleBrowserViewChanged (int aPage, int aPages)
		{
			// The page control is managed here only when continuous paging is off; with it on,
			// none is created.
			if (Preferences.General.ContinuousPaging)
				return;
			
			// There are three cases. With no control and more than one page, a control is created.
			// With a control and one page or fewer, it is removed and the field cleared. With a
			// control and several pages, it is updated in place. With no control and one page,
			// nothing happens.
			if (pageControl == null && aPages > 1) 
			{
				pageControl = new UIPageControl { 
					AutoresizingMask = UIViewAutoresizing.FlexibleLeftMargin | UIViewAutoresizing.FlexibleRightMargin,
					BackgroundColor = UIColor.Clear, 
					HidesForSinglePage = true, 
					NumberOfPages = aPages, 
					CurrentPage = aPage
				};
				SizeF vSize = pageControl.SizeForNumberOfPages (aPages);
				// The control is centered horizontally, 4 points below the bottom toolbar's top.
				// On a 768-wide view with dots 100 wide, x = 384 - 50 = 334.
				pageControl.Frame = new RectangleF (Bounds.Width / 2 - vSize.Width / 2, bottomToolbar.Frame.Top + 4, vSize.Width, vSize.Height);
				pageControl.ValueChanged += delegate (object aSender, EventArgs aEventArgs) { 
					browserView.Page = pageControl.CurrentPage;
				};
				
				AddSubview (pageControl);
			}
			else if (pageControl != null && aPages <= 1) 
			{
				pageControl.RemoveFromSuperview ();
				pageControl = null;
			}
			else if (pageControl != null)
			{
				pageControl.NumberOfPages = aPages;
				pageControl.CurrentPage = aPage;
				SizeF vSize = pageControl.SizeForNumberOfPages (aPages);
				pageControl.Frame = new RectangleF (Bounds.Width / 2 - vSize.Width / 2, bottomToolbar.Frame.Top + 4, vSize.Width, vSize.Height);
			}
		}
		
		private void HandleDirectoryContentsChanged ()
		{
			if (browserView.Count > 0)
				HideEmptyView ();
			else
				ShowEmptyView ();

		}
		
		protected void HideEmptyView ()
		{
			if (edv.Superview != null)
			    edv.RemoveFromSuperview ();	
			
			// Vertical bounce lets the grid be dragged even when its content is shorter than the
			// view.
			browserView.AlwaysBounceVertical = true;
		}

		protected void ShowEmptyView ()
		{
			// The placeholder appears only while the grid is still loading. An empty folder that
			// has finished loading just has the placeholder hidden, so no empty-state text
			// remains.
			if (browserView.IsLoading) 
			{
				if (edv.Superview == null)
					AddSubview (edv);
				
				browserView.AlwaysBounceVertical = false;
			} 
			else
				HideEmptyView ();
		}
	}
}
