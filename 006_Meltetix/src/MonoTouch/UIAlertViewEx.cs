namespace Meltetix.MonoTouch {
	using System.Linq;
	using System.Threading.Tasks;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// An alert that can be awaited for the button the user taps.
	/// </summary>
	public static class UIAlertViewEx {
		private class Answer : UIAlertViewDelegate {
			public readonly TaskCompletionSource<int> Button = new TaskCompletionSource<int>();

			public override void Dismissed(UIAlertView alertView, int buttonIndex) {
				Button.TrySetResult(buttonIndex);
			}
		}

		/// <summary>
		/// Shows the alert with the buttons in order; the task ends with the index of the one
		/// tapped. The view is the one asking.
		/// </summary>
		public static Task<int> Show(UIView aView, string aTitle, string aMessage, params string[] aButtons) {
			Answer vAnswer = new Answer();
			new UIAlertView(aTitle, aMessage, vAnswer, aButtons[0], aButtons.Skip(1).ToArray()).Show();
			return vAnswer.Button.Task;
		}
	}
}
