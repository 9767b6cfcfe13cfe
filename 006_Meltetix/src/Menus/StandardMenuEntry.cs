/*
 * Basic menu entry: an id fixed at construction, an optional name and callback, a parent link set
 * by the group that adds it, and a table of string-keyed hints that handlers read to tune how the
 * entry is shown.
 */
namespace Meltetix.Menus {
	using System;
	using System.Collections.Generic;
	using Meltetix.Actions;

	public class StandardMenuEntry : MenuEntry {
		/// <summary>
		/// Type key of a plain entry: the class's full name.
		/// </summary>
		public static readonly string DEFAULT = typeof(StandardMenuEntry).FullName;

		private readonly string id;

		/// <summary>
		/// Callback run when the entry is chosen; it may be null, as the value-editing entries pass
		/// null.
		/// </summary>
		private Func<bool> action;
		private string bundle;
		private string description;
		private Dictionary<string, object> hints = new Dictionary<string, object>();
		private string name;
		private MenuGroup parent = null;
		private string type;

		/// <summary>
		/// Leaves the name null; subclasses built this way get no name from this constructor.
		/// </summary>
		public StandardMenuEntry(string aId, Func<bool> aAction) {
			id = aId;
			action = aAction;
		}

		public StandardMenuEntry(string aId, string aName, Func<bool> aAction) {
			id = aId;
			name = aName;
			action = aAction;
		}

		public Func<bool> Action {
			get { return action; }
			set { action = value; }
		}

		public string Id {
			get { return id; }
		}

		public virtual string Name {
			get { return name; }
			set { name = value; }
		}

		public virtual string ImagePath {
			get { return null; }
		}

		public string Description {
			set { description = value; }
		}

		public string Bundle {
			set { bundle = value; }
		}

		public string Type {
			set { type = value; }
		}

		/// <summary>
		/// True unless a subclass overrides it.
		/// </summary>
		public virtual bool Enabled {
			get { return true; }
		}

		/// <summary>
		/// Set by StandardMenuGroup.AddEntry; removing an entry from a group does not clear it.
		/// </summary>
		public MenuGroup Parent {
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// A later call with the same key replaces the earlier value.
		/// </summary>
		public void SetHint(string aKey, object aValue) {
			hints[aKey] = aValue;
		}

		/// <summary>
		/// Returns the value's ToString, or null when the key is missing or its value is null; a
		/// bool true reads back as "True", so a hint compared with "true" must be stored as that
		/// string.
		/// </summary>
		public string GetHint(string aKey) {
			object vValue;
			return hints.TryGetValue(aKey, out vValue) && vValue != null ? vValue.ToString() : null;
		}
	}
}
