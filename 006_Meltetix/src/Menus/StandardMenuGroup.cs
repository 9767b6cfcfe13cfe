/*
 * Menu group that is itself an entry: it holds child entries in insertion order, can hide disabled
 * ones when listed, and is enabled by an optional callback. Adding a child makes this group its
 * parent, which other code follows to move back up the menu.
 */
namespace Meltetix.Menus {
	using System;
	using System.Collections.Generic;

	public class StandardMenuGroup : StandardMenuEntry, MenuGroup {
		public static readonly string GROUP = typeof(StandardMenuGroup).FullName;

		/// <summary>
		/// Children in insertion order; the same entry may be added more than once.
		/// </summary>
		private readonly List<MenuEntry> entries = new List<MenuEntry>();
		private readonly Func<bool> groupIsEnabledAction;

		/// <summary>
		/// When true, Entries leaves out disabled children; EntryCount still counts all of them.
		/// </summary>
		private bool showOnlyEnabled;
		private string title;

		private object owner;

		/// <summary>
		/// Name and enabled callback are optional; with no callback the group is enabled.
		/// </summary>
		public StandardMenuGroup(string aId, string aName = null, Func<bool> aGroupIsEnabledAction = null)
			: base(aId, aName, null) {
			groupIsEnabledAction = aGroupIsEnabledAction;
		}

		public int EntryCount {
			get { return entries.Count; }
		}

		public bool ShowOnlyEnabled {
			set { showOnlyEnabled = value; }
		}

		public object Owner {
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>
		/// True when the view controller showing the group takes a fixed size rather than the
		/// size of its rows.
		/// </summary>
		public bool IsViewControllerSized { get; set; }

		/// <summary>
		/// Filtered lazily, so each enumeration re-reads every child's Enabled state; results can
		/// differ between enumerations.
		/// </summary>
		public IEnumerable<MenuEntry> Entries {
			get {
				foreach (var entry in entries) {
					if (!showOnlyEnabled || entry.Enabled) {
						yield return entry;
					}
				}
			}
		}

		/// <summary>
		/// The callback is run on each read, so the group's state can change over time.
		/// </summary>
		public override bool Enabled {
			get { return groupIsEnabledAction == null ? true : groupIsEnabledAction(); }
		}

		public string Title {
			set { title = value; }
		}

		/// <summary>
		/// The parent is set before the entry joins the list, so the entry is linked to this group
		/// as soon as it can be listed.
		/// </summary>
		public void AddEntry(MenuEntry aEntry) {
			aEntry.Parent = this;
			entries.Add(aEntry);
		}

		/// <summary>
		/// Removes the first occurrence only and leaves the entry's Parent as it was.
		/// </summary>
		public void RemoveEntry(MenuEntry aEntry) {
			entries.Remove(aEntry);
		}

		public void Clear() {
			entries.Clear();
		}
	}
}
