/*
 * A library-list cell whose whole content is one editable text field. Its delegate notes the row
 * and the original text when editing starts. On every keystroke the delegate works out the cell's
 * current row, moving the row if it has changed. Row 0 sets the manager's filter from the typed
 * text, while any other row renames its library. Editing also switches Poco.Instance.Animating on
 * and off.
 */
using IxdeRia.Core;
using IxdeRia.Util;
using Meltetix.Undo;
using Meltetix.Undo.Edit;
using GalviZo;
using Meltetix.Data;

using System;
using System.Drawing;

using MonoTouch.UIKit;
using Meltetix.MonoTouch.Util;
using MonoTouch.Foundation;
using MonoTouch.MessageUI;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;

namespace Meltetix.TouchDraw.Library
{
	public class LibraryCell : UITableViewCell
	{
		private readonly EditorLibraryManager libraryManager;
		private readonly EditTextCellDelegate textFieldDelegate;
        private readonly UITextField textField;


		/// <summary>
		/// Every cell creates its own field and delegate; the delegate keeps this cell and the
		/// table so it can find the cell's row by position.
		/// </summary>
		public LibraryCell(EditorLibraryManager aManager, UITableView aTableView) : base (UITableViewCellStyle.Default, "Library Cell") 
		{
			libraryManager = aManager;

			textField = new UITextField()
			{
				BorderStyle = UITextBorderStyle.None,
				ReturnKeyType = UIReturnKeyType.Done,
				Font = FontAwesome.GetFont (14).AwesomeSolidFont,
				TextColor = UIColor.Black,
				BackgroundColor = UIColor.Clear,
			};

			textFieldDelegate = new EditTextCellDelegate(this, aManager, aTableView);
			textField.Delegate = textFieldDelegate;
			textField.AddTarget(textFieldDelegate.HandleTextFieldValueChanged, UIControlEvent.EditingChanged);

			ContentView.AddSubview(TextField);
		}

		public LibraryCell(IntPtr aIntPtr): base (aIntPtr)
		{
		}

		public UITextField TextField
		{
			get { return textField; }
		}


		/// <summary>
		/// The field is stretched over the whole content view on every layout.
		/// </summary>
		public override void LayoutSubviews ()
		{
			base.LayoutSubviews ();

			textField.Frame = new RectangleF(0, 0, ContentView.Bounds.Size.Width, ContentView.Bounds.Size.Height);
		}

		public override void SetHighlighted (bool highlighted, bool animated)
		{
			// Needed to fix silly warnings
		}
	}


	public class EditTextCellDelegate: UITextFieldDelegate
	{
		private readonly EditorLibraryManager libraryManager;
        private readonly LibraryCell owner;

		private readonly UITableView tableView;

		/// <summary>
		/// The text at edit start, used in place of an empty field when renaming.
		/// </summary>
		private string orig;
		private bool valid;
		/// <summary>
		/// The row at edit start, updated whenever the cell's row is found to have changed.
		/// </summary>
		private int index;

		public EditTextCellDelegate(LibraryCell aOwner, EditorLibraryManager aManager, UITableView aTableView)
		{
			owner = aOwner;
			libraryManager = aManager;
			tableView = aTableView;
		}


		public override void EditingStarted (UITextField textField)
		{
			Poco.Instance.Animating = true;

			// On row 0 the fallback becomes Strings.SearchPatternDefault rather than the field's
			// current text.
			orig = tableView.IndexPathForRowAtPoint (owner.Center).Row == 0 ? Strings.SearchPatternDefault : textField.Text;
			valid = true;

			index = tableView.IndexPathForRowAtPoint (owner.Center).Row;
		}

		/// <summary>
		/// Ends the edit EditingStarted began; the name was kept as it was typed.
		/// </summary>
		public override void EditingEnded (UITextField textField)
		{
			Poco.Instance.Animating = false;
		}

		public void HandleTextFieldValueChanged (object sender, EventArgs e)
		{
			// The row is found from the field's superview position when it has been reparented off
			// its cell, otherwise from the cell's own center.
			NSIndexPath indexPath = NSIndexPath.FromRowSection (owner.TextField.Superview != owner.ContentView ? 
				tableView.IndexPathForRowAtPoint (owner.TextField.Superview.Center).Row :
				tableView.IndexPathForRowAtPoint (owner.Center).Row, 0);

			if (indexPath.Row < 0)
				return;

			// When the position gives a new row, the cell's center is moved to the Y of the
			// field's superview. The new row is then stored, and the table row is moved from
			// wherever the cell now sits to that row.
			if (indexPath.Row != index)
			{
				owner.Center = new PointF (owner.Center.X, owner.TextField.Superview.Center.Y);

				index = indexPath.Row;
				tableView.MoveRow (tableView.IndexPathForRowAtPoint (owner.Center), indexPath);
			}

			// Row 0 is never renamed: its text filters the stencils. An empty field falls back to the
			// name saved at edit start.
			if (indexPath.Row != 0)
			{
				// Renaming uses the stored index, which by now equals the row. For example,
				// clearing row 2 after editing began on "Shapes" calls RenameLibrary(2, "Shapes").
				if (libraryManager.RenameLibrary(index, owner.TextField.Text == "" ? orig : owner.TextField.Text))
					valid = true;
			}
			else
				libraryManager.Filter = owner.TextField.Text;
		}
	}

}
