/*
 * A stencil-list cell holding a shadowed text field that fills it and the Figure it stands for.
 * Its delegate renames that figure through the library manager on every edit change.
 */
using System;
using System.Drawing;
using MonoTouch.UIKit;
using IxdeRia.Core;
using Meltetix.MonoTouch.Util;

namespace Meltetix.TouchDraw.Library
{
	public class LibraryEntryCell : UITableViewCell
	{
		private readonly UITextField textField;
        private Figure figure;
        private readonly EditLibraryEntryCellDelegate textFieldDelegate;


		public LibraryEntryCell (EditorLibraryManager aLibraryManager) : base(UITableViewCellStyle.Default, "Library Entry Cell")
		{
			textField = new UITextField ()
			{
				BorderStyle = UITextBorderStyle.None,
				ReturnKeyType = UIReturnKeyType.Done,
				Font = FontAwesome.GetFont (14).AwesomeSolidFont,
				TextColor = UIColor.Black,
				BackgroundColor = UIColor.Clear,
				Layer = { ShadowOffset = new SizeF(.5f, .5f), ShadowRadius = .5f, ShadowOpacity = 1.0f, ShadowColor = UIColor.Black.CGColor }
			};

			textFieldDelegate = new EditLibraryEntryCellDelegate(this, aLibraryManager);
			textField.Delegate = textFieldDelegate;
			textField.AddTarget (textFieldDelegate.HandleTextFieldValueChanged, UIControlEvent.EditingChanged);

			ContentView.AddSubview (TextField);
		}

		public LibraryEntryCell (IntPtr aIntPtr) : base (aIntPtr)
		{
		}

		/// <summary>
		/// Set by LibraryEntryDataSource.GetCell; the delegate renames this figure.
		/// </summary>
		public Figure Figure{
            get { return figure; }
            set 
            {
                figure = value;
            }
        }

        public UITextField TextField
		{
			get { return textField; }
		}

		public override void LayoutSubviews ()
		{
			base.LayoutSubviews ();
			
			// The field is stretched over the whole content view on every layout.
			textField.Frame = new RectangleF (0, 0, ContentView.Bounds.Size.Width, ContentView.Bounds.Size.Height);
		}
	}


	public partial class EditLibraryEntryCellDelegate : UITextFieldDelegate
	{
		private readonly EditorLibraryManager libraryManager;
		private readonly LibraryEntryCell owner;

		private string orig;
		private bool valid;

		public EditLibraryEntryCellDelegate (LibraryEntryCell aOwner, EditorLibraryManager aLibraryManager)
		{
			owner = aOwner;
			libraryManager = aLibraryManager;
		}

		public override void EditingStarted (UITextField textField)
		{
			// Kept as the fallback name if the field is later cleared.
			orig = textField.Text;
		}

		/// <summary>
		/// The stencil takes the name as it is typed; an empty field falls back to the name it had.
		/// </summary>
		public void HandleTextFieldValueChanged (object sender, EventArgs e)
		{
			valid = libraryManager.RenameFigure (owner.Figure, owner.TextField.Text == "" ? orig : owner.TextField.Text);
		}
	}
}
