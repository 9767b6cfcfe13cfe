/*
 * Table data source that lays a menu group out as sections. Each listed entry of the group is one
 * section; a subgroup's section lists its enabled sub-entries as rows, while a plain entry's
 * section has a single row showing the entry itself. The mapping is built on first use and rebuilt
 * after Reset.
 */
namespace Meltetix.MonoTouch.Menus {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Menus.Elements;
	using Meltetix.MonoTouch.Views;

	public class MTMenuDataSource : UITableViewDataSource {
		private readonly MTMenuViewController mvc;
		private MenuGroup menuGroup;
		/// <summary>
		/// For each section, a running flat index counting the entry and all its sub-entries; only
		/// its count is read here.
		/// </summary>
		private List<Int32> sectionMappings;
		/// <summary>
		/// For each section, the indices of a subgroup's enabled sub-entries, or null for a plain
		/// entry.
		/// </summary>
		private List<List<Int32>> sectionRowMappings;

		public MTMenuDataSource(MenuGroup aGroup, MTMenuViewController aController) {
			menuGroup = aGroup;
			mvc = aController;
		}

		public MenuGroup MenuGroup {
			set { menuGroup = value; }
		}

		/// <summary>
		/// Drops the mapping so it is rebuilt from the current group on the next query.
		/// </summary>
		public void Reset() {
			sectionMappings = null;
			sectionRowMappings = null;
		}

		public override int NumberOfSections(UITableView tableView) {
			if (sectionMappings == null) Initialize();
			return sectionMappings.Count;
		}

		/// <summary>
		/// A plain entry's section has one row.
		/// </summary>
		public override int RowsInSection(UITableView tableView, int section) {
			if (sectionMappings == null) Initialize();
			return sectionRowMappings[section] == null ? 1 : sectionRowMappings[section].Count;
		}

		/// <summary>
		/// A cell with the entry's name, formatted by the handler of the entry's type.
		/// </summary>
		public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath) {
			MenuEntry vEntry = EntryAt(indexPath);
			// A new cell is made on every call, with the entry's full type name as identifier.
			UITableViewCell vCell = new UITableViewCell(UITableViewCellStyle.Default, vEntry.GetType().FullName);
			vCell.TextLabel.Text = vEntry.Name;
			// The controller picks the handler for the entry's type to finish the cell.
			mvc.FormatCell(tableView, vCell, vEntry);
			return vCell;
		}

		public MenuEntry EntryAt(NSIndexPath aIndexPath) {
			if (sectionMappings == null) Initialize();
			// ElementAt enumerates Entries again on each call, so a change to the group since the
			// last Reset can shift which entry a section names.
			MenuEntry vEntry = menuGroup.Entries.ElementAt(aIndexPath.Section);
			List<Int32> vRows = sectionRowMappings[aIndexPath.Section];
			// For a group [A, G(x, y disabled, z)], section 1 has rows [0, 2], so row 1 maps to z.
			return vRows == null ? vEntry : ((MenuGroup) vEntry).Entries.ElementAt(vRows[aIndexPath.Row]);
		}

		private void Initialize() {
			// Locks on the data source while both lists are rebuilt.
			lock (this) {
				sectionMappings = new List<Int32>();
				sectionRowMappings = new List<List<Int32>>();

				var vIndex = 0;
				foreach (var vEntry in menuGroup.Entries) {
					var vMenuGroup = vEntry as MenuGroup;

					// For [A, G(x, y, z), B] the indices recorded are 0, 1 and 5.
					sectionMappings.Add(vIndex);
					vIndex++;

					if (vMenuGroup != null) {
						sectionRowMappings.Add(new List<Int32>());

						var vEntryIndex = 0;
						foreach (var vSubEntry in vMenuGroup.Entries) {
							if (vSubEntry.Enabled) {
								sectionRowMappings.Last().Add(vEntryIndex);
							}

							vEntryIndex++;
							vIndex++;
						}
					} else {
						sectionRowMappings.Add(null);
					}
				}
			}
		}
	}
}
