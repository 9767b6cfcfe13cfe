using System.Collections.ObjectModel;
using System.IO;
using GalviZo;

namespace Meltetix.Collections {
	/// <summary>
	/// A list of strings (such as drawing paths) kept in a file between runs: it is read when
	/// made and written after every change. A change leaves at most MaximumSize entries, dropping
	/// the ones past it from the end, so entries to keep are inserted at the front.
	/// </summary>
	public class PersistentList : Collection<string> {
		private readonly string filePath;
		private int maximumSize = int.MaxValue;

		/// <summary>
		/// The list's file is aPath, relative to aDirectory.
		/// </summary>
		public PersistentList(VFSDirectory aDirectory, string aPath) {
			filePath = Path.Combine(aDirectory.Path, aPath);
			if (File.Exists(filePath)) {
				foreach (string vLine in File.ReadAllLines(filePath)) {
					Items.Add(vLine);
				}
			}
		}

		/// <summary>
		/// Unlimited unless set; it takes effect with the next change.
		/// </summary>
		public int MaximumSize {
			get { return maximumSize; }
			set { maximumSize = value; }
		}

		protected override void InsertItem(int aIndex, string aItem) {
			base.InsertItem(aIndex, aItem);
			Save();
		}

		protected override void SetItem(int aIndex, string aItem) {
			base.SetItem(aIndex, aItem);
			Save();
		}

		protected override void RemoveItem(int aIndex) {
			base.RemoveItem(aIndex);
			Save();
		}

		protected override void ClearItems() {
			base.ClearItems();
			Save();
		}

		private void Save() {
			while (Items.Count > maximumSize) {
				Items.RemoveAt(Items.Count - 1);
			}
			File.WriteAllLines(filePath, Items);
		}
	}
}
