using System;
using GalviZo;
using System.Collections.Generic;
using System.Diagnostics;
using MonoTouch.UIKit;
using Meltetix.MonoTouch.Threading;
using System.Drawing;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;
using System.Linq;
using System.IO;
using System.Threading.Tasks;

namespace Meltetix.MonoTouch.VFS
{
	public delegate void FileSelected (VFSFile aFile, int aIndex);
	public delegate void FileLoad (VFSFile aFile, int aIndex);
	public delegate void DirectoryContantsChanged ();
	public delegate void ViewChanged (int aPage, int aPages);

	/// <summary>
	/// Makes the grid's tile for a file.
	/// </summary>
	public delegate VFSFileView CellViewFactory (VFSFile aFile);

	/// <summary>
	/// Makes the row that shows a file in a list.
	/// </summary>
	public delegate UIView ListViewFactory (VFSFile aFile);
	
	public partial class VFSBrowserView : UIScrollView
	{
		private readonly List<VFSFileView> views = new List<VFSFileView> ();
		
		// instance variables
	    public static Selector resizeSelector = new Selector ("AnimationDidStop");
		private int columns;
		private bool deleteMode = false;
		private VFSDirectory directory;
		private float edgeSize;
		private bool first = true;
		private int pageVisible;
		private VFSFilePreviewProvider previewProvider;
		private int rows;
		private string selectedFileName;
		private int selectedIndex;
		private bool sizeValid;
		private MTTimer tableTimer;
		private int tapCount;
		private bool animate;
		private float viewSize;
		private float viewSpacingX;
		private float viewSpacingY;
		private bool inResize;
		private int lastPageVisible;
		private readonly CellViewFactory cellViewFactory;
		private readonly ListViewFactory listViewFactory;
		
		public event FileSelected FileSelectedListeners;
		
		public event FileLoad FileLoadListeners;
		
		public event DirectoryContantsChanged DirectoryContentsChangedListeners;
		
		public event ViewChanged ViewChangedListeners;

		public VFSBrowserView ()
		{
			Initialize ();
		}
		
		public VFSBrowserView (RectangleF aRect) : base (aRect)
		{
			Initialize ();
		}

		/// <summary>
		/// A grid showing the folder's contents, a tile each made by the cell factory; the list
		/// factory makes the rows of a list of them.
		/// </summary>
		public VFSBrowserView (RectangleF aRect, VFSDirectory aDirectory, CellViewFactory aCellViewFactory, ListViewFactory aListViewFactory) : base (aRect)
		{
			cellViewFactory = aCellViewFactory;
			listViewFactory = aListViewFactory;
			Initialize ();
			SetDirectory (aDirectory);
		}

		/// <summary>
		/// Rows that show the file's name.
		/// </summary>
		public static ListViewFactory CreatePlainVFSListViewFactory ()
		{
			return aFile => new UILabel { Text = aFile.Name };
		}

		/// <summary>
		/// Rows that show the file's preview.
		/// </summary>
		public static ListViewFactory CreatePreviewVFSListViewFactory (DirectoryInfo aPreviewDirectory, DirectoryInfo aTempDirectory)
		{
			DefaultPreviewProvider vProvider = new DefaultPreviewProvider (aPreviewDirectory, aTempDirectory);
			return aFile => new UIImageView (vProvider.LoadPreviewImage (aFile, RectangleF.Empty, null));
		}

		/// <summary>
		/// Rows that show what both factories make, the first over the second.
		/// </summary>
		public static ListViewFactory CreateMergedVFSListViewFactory (ListViewFactory aFirst, ListViewFactory aSecond)
		{
			return aFile => {
				UIView vRow = new UIView ();
				vRow.AddSubview (aSecond (aFile));
				vRow.AddSubview (aFirst (aFile));
				return vRow;
			};
		}

		/// <summary>
		/// Shows the folder's contents, a tile each.
		/// </summary>
		public Task SetDirectory (VFSDirectory aDirectory)
		{
			foreach (VFSFileView vView in views)
				vView.RemoveFromSuperview ();
			views.Clear ();

			directory = aDirectory;
			if (directory != null) {
				foreach (VFSFile vFile in directory.Children) {
					VFSFileView vView = (cellViewFactory != null) ? cellViewFactory (vFile) : new VFSFileView (vFile);
					views.Add (vView);
					AddSubview (vView);
				}
			}

			LayoutSubviews ();
			HandleDirectoryRefreshed (directory);
			return Task.CompletedTask;
		}

		public bool ContinuousPaging { get; set; }

		public bool UpdatePageCountIfNeeded { get; set; }

		/// <summary>
		/// Shows that a folder is loading while it loads.
		/// </summary>
		public bool IndicateLoading { get; set; }

		/// <summary>
		/// What the tiles hand their commands to.
		/// </summary>
		public object CommandHandler { get; set; }

		/// <summary>
		/// Told when the folder's contents have changed.
		/// </summary>
		public DirectoryContantsChanged DirectoryUpdatedHandler {
			set { DirectoryContentsChangedListeners += value; }
		}

		/// <summary>
		/// Told the page shown and the number of pages when either changes.
		/// </summary>
		public ViewChanged PageChangedHandler {
			set { ViewChangedListeners += value; }
		}

		/// <summary>
		/// Told the counters of the first and last pages in continuous paging.
		/// </summary>
		public Action<int> FirstPageChangedHandler { get; set; }

		public Action<int> LastPageChangedHandler { get; set; }

		/// <summary>
		/// Told each time the grid scrolls.
		/// </summary>
		public Action<UIScrollView> DidScrollHandler { get; set; }

		/// <summary>
		/// The page shown; setting it scrolls there.
		/// </summary>
		public int Page {
			get { return pageVisible; }
			set {
				pageVisible = value;
				EnsureCurrentPageVisible ();
			}
		}

		public int Pages {
			get { return PageCount; }
		}

		public int FirstPage {
			get { return 0; }
		}

		public int LastPage {
			get { return Math.Max (0, PageCount - 1); }
		}

		/// <summary>
		/// The number of tiles.
		/// </summary>
		public int Count {
			get { return views.Count; }
		}

		/// <summary>
		/// True while the folder's contents are being read; they are read at once here.
		/// </summary>
		public bool IsLoading {
			get { return false; }
		}

		/// <summary>
		/// The folder's name.
		/// </summary>
		public string Title {
			get { return (directory == null) ? null : directory.Name; }
		}

		/// <summary>
		/// The number of tiles in a row.
		/// </summary>
		public int CellsPerRow {
			set { SetSize (rows, value); }
		}

		/// <summary>
		/// The tile of the file, or null when it has none.
		/// </summary>
		public UIView ViewWithFile (VFSFile aFile)
		{
			return views.FirstOrDefault (vView => vView.File == aFile);
		}

		public void ScrollToFile (VFSFile aFile, bool aAnimated)
		{
			EnsureItemVisible (directory.IndexOf (aFile), aAnimated);
		}

		public void UpdateLayout ()
		{
			InvalidateGrid ();
		}

		/// <summary>
		/// Reads the folder again and shows what it holds now.
		/// </summary>
		public void ReloadData ()
		{
			SetDirectory (directory);
		}

		public void RefreshContentOfVisibleCells ()
		{
			foreach (VFSFileView vView in views)
				vView.SetNeedsDisplay ();
		}
		
		// Properties
		public VFSFilePreviewProvider PreviewProvider { 
			set {
				if (previewProvider != null)
					previewProvider.CancelCreatingPreviews ();

				previewProvider = value;
			}
		}
		
		public bool DeleteMode {
			set {
				deleteMode = value;
				foreach (VFSFileView fileView in views) {		
					fileView.DeleteMode = value;
				}
			}
		}

		public VFSDirectory Directory {
			get { return directory; }
		}
		
		public int SelectedIndex {
			get { return selectedIndex; }
		}

		public int Rows {
			get { return rows; }
		}
		
		public int Columns {
			get { return columns; }
		}

		private int PageCount {
			// Divides by at least 1 so a zero-sized grid gives a page count instead of a division
			// by zero; 7 views on a 2x3 grid give ceil(7/6) = 2 pages.
			get { return (int)Math.Ceiling ((float)views.Count / (float)Math.Max (1, rows * columns)); }
		}

		public override RectangleF Frame {
			set {
				bool layout = false;
				// Only a change in size reflows the grid, so moving the view without resizing it
				// skips the layout pass.
				if (base.Frame.Size.Width != value.Size.Width || base.Frame.Size.Height != value.Size.Height) {
					layout = true;
				}
				base.Frame = value;
				if (layout)
					LayoutSubviews ();
			}
		}

		private void HandleDirectoryRefreshed (VFSDirectory aFile)
		{
			if (DirectoryContentsChangedListeners != null) {
				DirectoryContentsChangedListeners ();
			}
		}

		// update our view on the file.  Also handle deletion state correctly.
		private void HandleFileRenamed (VFSFile aFile, string aOldName)
		{
			Debug.WriteLine ("Opa: Old name " + aOldName + " newName " + aFile.LocalFile.Name + " index " + directory.IndexOf (aFile) + " views " + views.Count);
			
			if (aOldName == selectedFileName)
				selectedFileName = aFile.LocalFile.Name;
			
			// A renamed file may no longer be found under its new identity, so the old name is
			// tried next; a miss on both leaves the views untouched.
			int aIndex = directory.IndexOf (aFile);
			if (aIndex < 0)
				aIndex = directory.IndexOf (aOldName);
			
			if (aIndex >= 0 && aIndex < views.Count) {
			    VFSFileView fileView = views [aIndex];
                fileView.File = aFile;
				
				// Assigning File redraws the tile but does not carry the delete state, so it is
				// applied again here.
				if (deleteMode) {		
					fileView.DeleteMode = true;
				}
				fileView.SetNeedsDisplay ();
			}
		}

		private void HandleFileUpdated (VFSFile aFile, bool aNew)
		{
			if (aNew) {
				// Runs before the index lookup below, so a new file is scrolled into view even
				// when it has no tile yet; the animate flag is used once and then cleared.
				EnsureItemVisible (directory.IndexOf (aFile), animate);
				animate = false;
			}
			
			int aIndex = directory.IndexOf (aFile);
			if (aIndex >= 0 && aIndex < views.Count) {
				VFSFileView fileView = views [aIndex];

				// Notify the preview provider that the underlying file has been changed.
				previewProvider.InvalidatePreviewImage (aFile);
				
                fileView.File = aFile;
				
                if (deleteMode) {		
					fileView.DeleteMode = true;
				}
			}
		}

		public async void HandleFileDeleted (VFSFile aFile, int aIndex)
		{
		if (aIndex >= 0) {
			if (aFile.IsLink()) {
				VFSFile aOriginal = await directory.GetOriginal (aFile);
				if (aOriginal != null && aOriginal.IsOriginal()) {
					if (aOriginal != null) {
						aOriginal.DeletePreview ();
						aFile.DeletePreview ();
						// Test to see if it exists as Original.  In that case it may exist in another directory as a Link.
						// In that case we must delete all links in other directories.
						int aLinkIndex;
						VFSDirectory parentDirectory = aOriginal.Parent;
						// Keeps removing until IndexOf finds no more entries for the original, so
						// every matching entry in the parent directory goes, not just the first.
						while ((aLinkIndex = parentDirectory.IndexOf (aOriginal)) >= 0) {
							aFile = parentDirectory [aLinkIndex];
                            await parentDirectory.Remove (aFile);
						}
					}
				} else {
                    await directory.Remove (aFile);
				}
			} else {
                await directory.Remove (aFile);
			}
		
			// aIndex is already the index in the full list of views, across the pages.
            views [aIndex].RemoveFromSuperview ();
			views.RemoveAt (aIndex);
			
			// Keeps the selection inside range after the removal: -1 when the list is now empty,
			// otherwise clamped to the last view.
			if (aIndex >= 0 && views.Count == 0)
				aIndex = -1;
			else if (aIndex >= views.Count)
				aIndex = views.Count - 1;
				
			LayoutSubviews ();

			// if there is a directory that needs refreshing, refresh it... Otherwise, set the selected 
			// item to the index we have now.
			selectedIndex = aIndex;
		}

		// Listeners are told about the deleted item even when aIndex was negative and nothing was
		// removed.
		if (FileLoadListeners != null) {
			FileLoadListeners (aFile, aIndex);
            EnsureCurrentPageVisible ();
		}
		}

		
		// Do the appropriate scrolling so the current page is the one visible
		public void EnsureCurrentPageVisible ()
		{
			// The lower clamp runs first, so with no views (PageCount 0) the upper clamp leaves
			// pageVisible at -1 and the offset is negative.
			pageVisible = Math.Max (pageVisible, 0);
			pageVisible = Math.Min (PageCount - 1, pageVisible);
			
			SetContentOffset (new PointF (Frame.Width * pageVisible, 0.0f), true);
		}
		
		public void EnsureItemVisible (int aIndex, bool aScroll)
		{
			if (aIndex >= 0 && aIndex < views.Count) {
				// Scrolls to the page that holds the item; the items of a page fill it row by row.
				int aAmount = aIndex / Math.Max (1, rows * columns) * (int)Frame.Width;
				
				if (animate) {
					UIView.BeginAnimations ("scrollToView");
					UIView.SetAnimationDuration (0.05f);
					SetContentOffset (new PointF (aAmount, 0.0f), true);
					UIView.CommitAnimations ();
					animate = false;
				} else {
					SetContentOffset (new PointF (aAmount, 0.0f), true);
				}
			
				selectedIndex = aIndex;
			}
		}

		public void SetSize (int aRows, int aColumns)
		{
			if (rows != aRows || columns != aColumns)
			{
				rows = aRows;
				columns = aColumns;
				// Marks the layout metrics as stale so LayoutSubviews does not keep spacing worked
				// out for the old grid.
				sizeValid = false;
				CalculateSizes ();
				LayoutSubviews ();
			}
		}
		
		// Update the grid based on the gird size specified by setSize.
		public void InvalidateGrid ()
		{
			sizeValid = false;
			CalculateSizes ();
			LayoutSubviews ();
		}

		public override void LayoutSubviews ()
		{
			base.LayoutSubviews ();
			
			// don't do this recursively...
			if (inResize)
				return;
				
			float fitsWidth;
			
			inResize = true;
			if (!sizeValid)
			{
				CalculateSizes ();
				sizeValid = true;
			}

			float aWidth = Frame.Size.Width;
			float aHeight = Frame.Size.Height;
			
			// The column count comes from the frame width and tile size rather than from the
			// Columns property, and is at least 1 so a narrow frame still lays out one column.
			int aCols = (int)Math.Max (1, Math.Floor ((aWidth - edgeSize * 2.0) / viewSize));
			fitsWidth = (aWidth - edgeSize * 2.0f) / aCols;
			
			int aRows = (int)Math.Max (1f, Math.Floor ((aHeight - edgeSize) / (viewSize + viewSpacingY)));
			// Touches are told apart by the grid laid out here.
			columns = aCols;
			rows = aRows;
			float fitsHeight = (aHeight - edgeSize) / aRows;
			int pages = (int)Math.Ceiling ((float)views.Count / (float)(aCols * aRows));

			ContentSize = new SizeF (aWidth * pages, aHeight);
			SetContentOffset (new PointF (aWidth * pageVisible, 0.0f), true);
			
			int idx = 0;
			for (int pg = 0; pg < pages; pg++)
			{
				int y = (int)edgeSize;
				
				for (int row = 0; row < aRows; row++)
				{
					// Each page starts one frame width further right, matching the paged scrolling
					// set up in Initialize.
					int x = (int)(edgeSize) + pg * (int)Frame.Width;
					
					for (int col = 0; col < aCols; col++)
					{
						if (idx < views.Count)
						{
							VFSFileView iv = views [idx];
							
							RectangleF pos = new RectangleF (x, y, fitsWidth, fitsHeight);
							
							if (!pos.Equals (iv.Frame))
							{
								UIView.BeginAnimations ("MoveFile");
								UIView.SetAnimationDuration (0.25f);

								// on first, don't animate
								if (first)
								{
									UIView.AnimationsEnabled = false;
								}
								
								iv.Frame = pos;
								
								// turn animations back on...
								if (first)
								{
									UIView.AnimationsEnabled = true;
									first = false;
								}
								
								UIView.CommitAnimations ();
							}
						}
						x += (int)fitsWidth;
						idx++;
					}
					y += (int)fitsHeight;
				}
			}
			
			// Reports the page whose left half holds the offset's midpoint; with width 320 and
			// offset 500, (500 + 160) / 320 gives page 2.
			if (lastPageVisible != (int)((ContentOffset.X + (Frame.Width / 2.0f)) / Frame.Width))
			{
				pageVisible = (int)((ContentOffset.X + (Frame.Width / 2.0f)) / Frame.Width);
				
				if (ViewChangedListeners != null)
					ViewChangedListeners (pageVisible, pages);
				lastPageVisible = pageVisible;
			}
			
			inResize = false;
		}
		
		[Export("AnimationDidStop")]
		public void AnimationDidStop (NSObject aObject)
		{
			EnsureCurrentPageVisible ();
		}
		
		public async override void TouchesEnded (NSSet aTouches, UIEvent evt)
		{
			UITouch aTouch = (UITouch)aTouches.AnyObject;
			PointF p = aTouch.LocationInView (this);
			
			bool inView = false;
			for (int pg = 0; !inView && (pg < PageCount); pg++)
			{
				// we don't care if we touch it on different pages...
				int offset = pg * (int)(Frame.Width);
				
				bool inColumn = false;
				int aCol = 0;
				for (; !inColumn && (aCol < Columns); aCol++)
				{
					// Column hit boxes split the whole width evenly and are shifted by edgeSize,
					// so they can differ from the tile frames; each tile's own frame is checked
					// again below.
					var xrect = new RectangleF (offset + (int)edgeSize + Frame.Size.Width / Columns * aCol, 0.0f, Frame.Size.Width / Columns, Frame.Size.Height);
					if (xrect.Contains (p.X, p.Y))
					{
						inColumn = true;
						break;
					}
				}
				
				if (inColumn)
				{
					int aRow = 0;
					for (; !inView && (aRow < Rows); aRow++)
					{
						// Index of the tile under the touch within all views across pages, in the
						// same order LayoutSubviews uses.
						int idx = pg * columns * Rows + aRow * Columns + aCol;
						
						if (idx < views.Count)
						{
							VFSFileView v = views [idx];
							VFSFile aFile = directory [idx];

							RectangleF aRectangle = v.Frame;
							
							if (aRectangle.Contains (p))
							{
							    inView = true;

								if (deleteMode)
								{
									// user clicked to delete...
									if (aFile.IsDirectory)
									{
										string aMessage = "Do you really wish to delete this directory and all its contents?";

									    // Confirm the user wishes to delete the directory and all of its contents.
										int answer = await UIAlertViewEx.Show (this, "Confirm Deletion", aMessage, "Yes", "No");
										
										// Button 0 is "Yes".
										if (answer == 0)
										{
										    // pop up and do the delete...
										    await aFile.Parent.Remove (aFile);
										}
									}
									else
									{
										// Nothing will be displayed if the file has no name.
										if ((aFile.LocalFile.Name == null) || (aFile.LocalFile.Name.Length == 0))
										{
										    // Make sure this is a bogus item, and just delete it.
											await directory.Remove (aFile);
											v.RemoveFromSuperview ();
											views.Remove (v);
											EnsureItemVisible (selectedIndex, false);
										}
										else
										{
										    string aMessage;
									
											if (aFile.IsLink ())
											{
												aMessage = "Are you sure you want to remove this shortcut?";
											}
											else
											{
												aMessage = "Are you sure you want to completely delete this item and remove it from your device?";
											}
											
											// Stored before the alert so
											// HandleConfirmDeleteCallback deletes the tapped item.
											selectedIndex = idx;
											int answer = await UIAlertViewEx.Show (this, "Confirm Deletion", aMessage, "Yes", "No");
											
											HandleConfirmDeleteCallback (answer);
										}
									}

									// Delete mode covers one tap only and ends after any tile is
									// hit, whether or not deletion was confirmed.
									deleteMode = false;
								}
								else
								{
									int requestedIndex = idx;
									// A single tap is not acted on until the 0.3 second timer
									// fires, so that a second tap in that window counts as a
									// double tap instead, and the timer of the first tap is stopped.
									if (tableTimer != null)
										tableTimer.Stop ();
									tableTimer = new MTTimer (0.3, false, new Action (() =>
									{
										// a second tap within the interval opens the file,
										// a single tap selects it.
										if (tapCount > 1)
										{
											selectedIndex = requestedIndex;
											InvokeOnMainThread (HandleDoubleTapFile);
										}
										else if (FileSelectedListeners != null)
										{
											try
											{
												animate = true;
												InvokeOnMainThread (() => FileSelectedListeners (aFile, requestedIndex));
											}
											catch (Exception E)
											{
												Debug.WriteLine ("Unhandled exception " + E.Message);
											}
										}
									
										tapCount = 0;
									}));
									
									// Counted after the timer is created; the timer callback reads
									// this total and resets it to 0.
									tapCount++;
								}

								break;
							}
						}
					}
				}
			}
		}

		public void HandleConfirmDeleteCallback (int buttonIndex)
		{
			if (buttonIndex == 0)
			{
				HandleFileDeleted (directory [selectedIndex], selectedIndex);
			}
		}

		[Export("HandleSingleTap")]
		public void HandleSingleTap ()
		{
			if (tapCount <= 1)
			{
				// reset-o-riffic
				tapCount = 0;
			}
			tableTimer = null;
		}

		public void InvalidateTimer ()
		{
			if (tableTimer != null)
			{
				tableTimer.Stop ();
				tableTimer = null;
			}
			tapCount = 0;
		}

		// This is the main chunk of code that is invoked on a double-tap on a folder, file, or link
		public async void HandleDoubleTapFile ()
		{
			VFSFile aFile = await directory.GetOriginal (directory [selectedIndex]);
	
			if (aFile == null)
				return;
			
			if (aFile.LocalFile.Name == null)
			{
				Debug.WriteLine ("Found an empty file. " + aFile);
				deleteMode = true;

				// Looks for the controller on this view, its superview and the superview's next
				// responder; a null result just skips the edit reset.
				VFSBrowserViewController controller = (VFSBrowserViewController)
					     new UIResponder[] { this, this.Superview, this.Superview.NextResponder }.
			    FirstOrDefault(responder => responder is VFSBrowserViewController);

				if (controller != null)
					controller.EditButtonDone();

				EnsureItemVisible (selectedIndex, false);
				return;
			}
			else
			{
				selectedFileName = aFile.LocalFile.Name;
			}

			if (aFile.IsDirectory)
			{
				VFSBrowserViewController controller = (VFSBrowserViewController) 
					     new UIResponder[] { this, this.Superview, this.Superview.NextResponder }.
					     FirstOrDefault(responder => responder is VFSBrowserViewController);
					 
				// Unlike the empty-name case, this cast is not null-checked, so a controller must
				// be found among those three responders.
				controller.Title = aFile.LocalFile.Name;
				VFSDirectory aDirectory = aFile as VFSDirectory;
				await controller.SetDirectory (aDirectory);
				return;
			}
			else if ((aFile.IsOriginal ()) || (aFile.IsLink ()))
			{
				if (FileLoadListeners != null)
				{
					await MainThread.Start (new Action (() => {
					   FileLoadListeners (aFile, selectedIndex);
					}));
				}
			}
		}

		
		private void CalculateSizes ()
		{
			viewSize = 81.0f + 9.0f + 9.0f;

			// Spreads the leftover width over the gaps between columns; with a 320 wide frame and
			// 3 columns of 99, (320 - 297) / 2 = 11.5. One column divides by zero.
			viewSpacingX = (Frame.Width - (viewSize * columns)) / (columns - 1);

			viewSpacingY = 4.0f;
		
			// Whatever width the tiles and gaps leave is split between the two edges; with the
			// spacing above this comes to 0.
			edgeSize = (Frame.Width - ((viewSize * columns) + (viewSpacingX * (columns - 1)))) / 2.0f;
		}

		private void Initialize ()
		{
			ShowsHorizontalScrollIndicator = false;

			DelaysContentTouches = false;
			MinimumZoomScale = 1.0f;
			Scrolled += HandleBaseScrolled;
			Bounces = true;
			AlwaysBounceHorizontal = false;
			AlwaysBounceVertical = false;
			
			DecelerationRate = UIScrollView.DecelerationRateNormal;
			PagingEnabled = true;
			ScrollEnabled = true;
			// Sets the default 2x3 grid; the controller later changes it to 3x5 when a directory
			// is set.
			this.SetSize (2, 3);
		}

		private async void HandleBaseScrolled (object sender, EventArgs e)
		{
			// The method may be called multiple times until scrolling is complete.
			// We only want to call it when we actually have moved to a new page
			if (DidScrollHandler != null)
				DidScrollHandler (this);

			int aCurrentPage = (int)ContentOffset.X / (int)Frame.Width;
			if (pageVisible != aCurrentPage)
			{
				pageVisible = aCurrentPage;
		
				if (directory != null)
				{
					// If we are moving to a new page, redraw the first file view.
					await MainThread.Start (() => {
						if (views.Count > 0)
							views[0].SetNeedsDisplay ();
					});
				}
				
				if (ViewChangedListeners != null)
				{
					// Pages go to listeners 1-based here, but LayoutSubviews sends the 0-based
					// pageVisible.
					ViewChangedListeners (pageVisible + 1, PageCount);
				}
			}
		}
	}
}
