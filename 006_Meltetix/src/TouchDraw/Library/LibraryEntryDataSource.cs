/*
 * Table source for the stencils of the current library, each row a new LibraryEntryCell bound to
 * its Figure. Moves and deletes are wrapped in an UndoContext on EDITOR_UNDO and flagged as object
 * edits. A delete may also step the stored index back.
 */
using IxdeRia.Core;
using IxdeRia.Util;
using Meltetix.Undo;
using Meltetix.Undo.Edit;
using Meltetix.Menus;

using System;


using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	public class LibraryEntryDataSource : UITableViewDataSource
	{
		private readonly EditorLibraryManager libraryManager;
		private LibraryEntryCell figureCell;
		private int index;
        private LibraryFigure libraryFigure;


		public LibraryEntryDataSource(LibraryEntryViewController aController)
		{
			// Copied once from the controller at construction.
			index = aController.EntryIndex;
			libraryManager = aController.LibraryManager;

            // Captured once from manager.Library; later library changes in the manager do not
            // update it.
            libraryFigure = libraryManager.Library;
		}

        public LibraryFigure LibraryFigure
        {
            get { return libraryFigure; }
        }

        public int Index
        {
            get { return index; }
        }


		public void Done ()
		{
		}


		public override int RowsInSection (UITableView tableView, int section)
		{
			return libraryManager.Count;
		}

		/// <summary>
		/// Each row shows its stencil's name.
		/// </summary>
		public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
		{
			// Receives the name type from GetStencilName; only the name is used.
			StencilNameType nameType;
			var cell = new LibraryEntryCell (libraryManager) { Figure = libraryManager.StencilModel.GetStencil (indexPath.Row) };
			cell.TextField.Text = libraryManager.StencilModel.GetStencilName (indexPath.Row, out nameType);
			return cell;
		}


		public override async void MoveRow (UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath)
		{
			// A drop on the same position makes no move and opens no undo context.
			if (destinationIndexPath.Compare(sourceIndexPath) == 0)
				return;

			// The move and the reselection of the moved stencil share one undo context; the edited
			// flag is set only after both have completed.
			using (UndoContext vUndoContext = new UndoContext(MenuTags.EDITOR_UNDO))
			{
                await libraryManager.MoveFigure(sourceIndexPath.Row, destinationIndexPath.Row);
                await libraryManager.SelectFigure(destinationIndexPath.Row);

				vUndoContext.SetEditedFlags(DirtyEntry.EDITED_OBJECT);
			}
		}

		public override async void CommitEditingStyle (UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath)
		{
			switch (editingStyle)
			{
				case UITableViewCellEditingStyle.Delete :
					using (UndoContext vUndoContext = new UndoContext(MenuTags.EDITOR_UNDO))
					{
						// The table row is deleted and the edit flagged only when RemoveFigure
						// returns true.
						if (await libraryManager.RemoveFigure (indexPath.Row))
						{
							tableView.DeleteRows (new NSIndexPath[] { indexPath }, UITableViewRowAnimation.Bottom);
							vUndoContext.SetEditedFlags (DirtyEntry.EDITED_OBJECT);
						}

						// Keeps the index inside the library after a delete. With index 3 and 3
						// stencils left, it becomes 2; with index 0 it stays 0.
						if (libraryManager.Library.Count == index)
							index = index > 0 ? index - 1 : index;
					}
					break;
			}
		}
	}
}
