/*
 * Cell handler for single-line string entries. Formatting a cell puts a text field in it,
 * configured from the entry, and registers an adapter that feeds each edit back to the entry's
 * value action or, lacking one, runs the entry's plain action. The handler keeps the entry and
 * field linked both ways.
 */
namespace Meltetix.MonoTouch.Menus.Handlers {
	using global::MonoTouch.UIKit;
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Collections.Generic;
	using Meltetix.Actions;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Adapters;
	using Meltetix.MonoTouch.Graphics;
	using Meltetix.MonoTouch.Threading;
	using GalviZo.Cloud;

	public class EditStringHandler : MenuEntryHandler {
		private readonly List<StringAdapter> adapters = new List<StringAdapter>();

		/// <summary>
		/// Entry-to-field and field-to-entry maps, updated together when an adapter is registered.
		/// </summary>
		private readonly Dictionary<MenuEntry, UITextField> entryToView =
			new Dictionary<MenuEntry, UITextField>();

		private readonly Dictionary<UITextField, MenuEntry> viewToEntry =
			new Dictionary<UITextField, MenuEntry>();

		public override string TypeHandled {
			// Key under which the menu controller finds this handler: the string entry's full type
			// name.
			get { return typeof(EditStringEntry).FullName; }
		}

		/// <summary>
		/// The entry's enum type sets both the keyboard type and the autocorrection type of the
		/// field; it is enabled only when the entry is.
		/// </summary>
		public override void FormatCell(ContextProvider aContextProvider, UITableView aTableView, UITableViewCell aCell, MenuEntry aEntry) {
			EditStringEntry vEntry = (EditStringEntry) aEntry;

			UITextField vField = new UITextField(new RectangleF(0.0f, 0.0f, 200.0f, 32.0f)) {
				KeyboardType = ValueActions.GetEnum<UIKeyboardType>(vEntry.EnumType),
				AutocorrectionType = ValueActions.GetEnum<UITextAutocorrectionType>(vEntry.EnumType),
				SecureTextEntry = vEntry.Password,
				Placeholder = vEntry.Hint,
				Text = vEntry.GetStringValue(aContextProvider),
				BorderStyle = UITextBorderStyle.RoundedRect,
				Font = ResourceCache.EditFont,
				Enabled = vEntry.Enabled
			};

			aCell.Bounds = new RectangleF(0.0f, 0.0f, 200.0f, 32.0f);
			aCell.AutoresizingMask = UIViewAutoresizing.FlexibleWidth;
			aCell.Accessory = UITableViewCellAccessory.None;
			aCell.SelectionStyle = UITableViewCellSelectionStyle.None;
			aCell.TextLabel.Text = null;
			// The field goes straight onto the cell, not its content view, and no label text is
			// shown.
			aCell.Add(vField);

			RegisterAdapter(aContextProvider, aEntry, vField);
		}

		public void RegisterAdapter(ContextProvider aContextProvider, MenuEntry aEntry, UITextField aTextField) {
			// Edits go to the value action with the final flag passed through; with no value
			// action, the entry's own callback runs and the value is dropped.
			StringAdapter vAdapter = new StringAdapter((aValue, aFinal) => {
													   EditStringEntry vEntry = (EditStringEntry) aEntry;
													   if (vEntry.ValueAction != null) {
														   vEntry.ValueAction.SetValue(aContextProvider, aValue, aFinal);
													   } else {
														   vEntry.Action();
													   }
												   },
				                                   () => aTextField);
			// Registration is skipped when an equal adapter is already held, as decided by
			// StringAdapter's equality; the maps change only when a new adapter is added.
			if (!adapters.Any(a => Equals(a, vAdapter))) {
				entryToView[aEntry] = aTextField;
				viewToEntry[aTextField] = aEntry;
				adapters.Add(vAdapter);
			}
		}
	}
}
