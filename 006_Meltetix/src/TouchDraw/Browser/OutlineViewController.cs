using System.Collections.Generic;

namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// The outline of the folders opened in the folders pane, from the first to the one shown;
	/// the detail pane's title shows it.
	/// </summary>
	public class OutlineViewController
	{
		private readonly List<string> outlines = new List<string> ();
		private readonly DetailViewController controller;

		public OutlineViewController (DetailViewController aController)
		{
			controller = aController;
		}

		/// <summary>
		/// Whether the outline follows the folders pane's navigation.
		/// </summary>
		public bool UseNavigationDelegate { get; set; } = true;

		public string Path {
			get { return string.Join (" / ", outlines); }
		}

		public void PushOutline (string aOutline)
		{
			outlines.Add (aOutline);
			Show ();
		}

		public void PopOutline ()
		{
			if (outlines.Count > 0)
				outlines.RemoveAt (outlines.Count - 1);
			Show ();
		}

		private void Show ()
		{
			if (controller.DetailView != null)
				controller.DetailView.Title = Path;
		}
	}
}
