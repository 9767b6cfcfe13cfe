/*
 * Cell handler for multi-line text entries. Formatting a cell adds a rounded text view configured
 * from the entry and registers an adapter; each edit runs on the main thread, where the value may
 * get a suffix under the cloud-name rule, is pushed or filtered if the entry asks for it, and is
 * then given to the value action or the entry's callback. A failed update is logged and shown to
 * the user.
 */
namespace Meltetix.MonoTouch.Menus.Handlers {
	using global::MonoTouch.UIKit;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using Meltetix.Actions;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Adapters;
	using Meltetix.MonoTouch.Graphics;
	using Meltetix.MonoTouch.Threading;
	using Meltetix.MonoTouch.Views;
	using GalviZo.Cloud;

	public class EditTextHandler : MenuEntryHandler, SizeableHandler {
		private readonly List<TextAdapter> adapters = new List<TextAdapter>();

		private readonly Dictionary<MenuEntry, UITextView> entryToView =
			new Dictionary<MenuEntry, UITextView>();

		private readonly Dictionary<UITextView, MenuEntry> viewToEntry =
			new Dictionary<UITextView, MenuEntry>();

		public override string TypeHandled {
			get { return typeof(EditTextEntry).FullName; }
		}

		public override void FormatCell(ContextProvider aContextProvider, UITableView aTableView, UITableViewCell aCell, MenuEntry aEntry) {
			EditTextEntry vEntry = (EditTextEntry) aEntry;

			// The view is editable only while the entry is enabled; keyboard and autocorrection
			// follow the entry's enum type.
			UITextView vText = new UITextView(new RectangleF(0.0f, 0.0f, 232.0f, 104.0f)) {
				KeyboardType = ValueActions.GetEnum<UIKeyboardType>(vEntry.EnumType),
				AutocorrectionType = ValueActions.GetEnum<UITextAutocorrectionType>(vEntry.EnumType),
				SecureTextEntry = vEntry.Password,
				Text = vEntry.GetStringValue(aContextProvider),
				Font = ResourceCache.EditFont,
				Editable = vEntry.Enabled
			};

			vText.Layer.CornerRadius = 5f;

			aCell.Bounds = new RectangleF(0.0f, 0.0f, 232.0f, 104.0f);
			aCell.AutoresizingMask = UIViewAutoresizing.FlexibleWidth;
			aCell.Accessory = UITableViewCellAccessory.None;
			aCell.SelectionStyle = UITableViewCellSelectionStyle.None;
			// Unlike the string handler, the hint appears as the cell's label text rather than as
			// a placeholder.
			aCell.TextLabel.Text = vEntry.Hint;
			aCell.ContentView.Add(vText);	

			RegisterAdapter(aContextProvider, aEntry, vText);
		}

		public void RegisterAdapter(ContextProvider aContextProvider, MenuEntry aEntry, UITextView aTextView) {
			TextAdapter vAdapter = new TextAdapter((aValue, aFinal) =>
			{
				#region Call setvalue on tedit
				// Edits are handled on the main thread, where the entry's value action or callback
				// then runs.
				MainThread.Execute(
						() =>
						{
							EditTextEntry vEntry = (EditTextEntry)aEntry;

							Debug.WriteLine("SetValue for " + aEntry.Id);
							try
							{
								// if a cloud storage name then further restrictions apply
								if (vEntry.Hint == OAuthConstants.CLOUD_NAME_ENFORCED)
								{
									float vError =
											ValueTextHint.CalculateError(
													.01f,
													CommonUtils.Format(aValue, (vEntry).Hint),
													".slug");
									if (!((vError >= .51f) && (vError <= .71f)))
									{
										aValue += ".slug";
									}
								}
									
								// A pushing entry also keeps the final text, suffix included, as
								// its pushed value.
								if (vEntry.PushValue) {
									Debug.WriteLine("Condition met PushValue");
									vEntry.PushedValueString = aValue;
								}

								// The filter callback is called only when the entry filters and a
								// callback is set.
								if (vEntry.Filter) {
									Debug.WriteLine("Condition met Filter");
									if (vEntry.FilteredValueString != null) {
										Debug.WriteLine("Property: " + vEntry.FilteredValueString);
										vEntry.FilteredValueString(aValue);
									}
								}

								if (vEntry.ValueAction != null) {
									vEntry.ValueAction.SetValue(aContextProvider, aValue, aFinal);
								}
								else { vEntry.Action(); }
							}
							catch (Exception vE)
							{
									
								LogManager.EWLogging.warning("Unable to set value: " + vE);
									
								MainThread.Execute(() =>
								{
									new SlideOutMessageView(CommonUtils.Format("Unable to set value on menu entry " + (vEntry).Name + ".\n" + vE)).Show(aTextView);
								});
							}
						}
				);
				#endregion
			}, () => aTextView);
			// Added only when no equal adapter is held; the maps are updated only then.
			if (!adapters.Any((a) => Equals(a, vAdapter))) {
				entryToView[aEntry] = aTextView;
				viewToEntry[aTextView] = aEntry;
				adapters.Add(vAdapter);
			}
		}
	}
}
