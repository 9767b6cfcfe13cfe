using System.Collections.Generic;

namespace Meltetix.Clipboard {
	/// <summary>
	/// The app's clipboard: the contents copied together, in order, and the data last handed to it.
	/// </summary>
	public class StandardClipboard {
		private readonly List<object> contents = new List<object>();
		/// <summary>
		/// The data last set through Data.
		/// </summary>
		protected object content;

		public virtual object Data {
			get { return content; }
			set { content = value; }
		}

		/// <summary>
		/// Whether the contents came from a cut rather than a copy.
		/// </summary>
		public virtual bool WasCut { get; set; }

		/// <summary>
		/// Setting a smaller count drops the contents past it; zero empties the clipboard.
		/// </summary>
		public int ContentCount {
			get { return contents.Count; }
			set { contents.RemoveRange(value, contents.Count - value); }
		}

		public void AddContent(object aContent) {
			contents.Add(aContent);
		}

		public object GetContentAt(int aIndex) {
			return contents[aIndex];
		}
	}
}
