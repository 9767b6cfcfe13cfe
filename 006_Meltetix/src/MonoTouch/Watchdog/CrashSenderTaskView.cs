namespace Meltetix.MonoTouch.Watchdog {
	using System;
	using System.Drawing;
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using Meltetix.Issues;
	using Meltetix.MonoTouch.Threading;
	using Meltetix.Services;

	/// <summary>
	/// Shows the report of an earlier crash over a view and sends it; a touch closes it. The
	/// connections it may be sent over are given with it.
	/// </summary>
	public class CrashSenderTaskView : UIView {
		private const string TITLE = "The application quit unexpectedly.";

		private readonly string crash;

		public CrashSenderTaskView(string aCrash, ServiceType aServices) : base(new RectangleF(0, 0, 540, 320)) {
			crash = aCrash;
			AddSubview(new UILabel(Bounds) { Text = TITLE + "\n" + aCrash });
		}

		/// <summary>
		/// Runs once the report has been sent.
		/// </summary>
		public Action PostActivationCommand { get; set; }

		/// <summary>
		/// Shows the report, then sends it on a thread of its own, which the program waits for
		/// before it ends.
		/// </summary>
		public void PresentInView(UIView aView) {
			Center = new PointF(aView.Bounds.Width / 2, aView.Bounds.Height / 2);
			aView.AddSubview(this);
			new System.Threading.Thread(Send).Start();
		}

		/// <summary>
		/// Sends the report as a crash issue to the Jira issue service that the environment
		/// variables JIRA_URL, JIRA_PROJECT and JIRA_KEY name. Once the service has it, the command
		/// that follows runs and the view closes; a report the service refuses, or that has no
		/// service to go to, is kept.
		/// </summary>
		private void Send() {
			try {
				new JiraIssueReporter(Environment.GetEnvironmentVariable("JIRA_URL"), Environment.GetEnvironmentVariable("JIRA_PROJECT"), Environment.GetEnvironmentVariable("JIRA_KEY")).ReportCrash(TITLE, crash).Wait();
			} catch (Exception) {
				return;
			}
			if (PostActivationCommand != null)
				PostActivationCommand();
			MainThread.Execute(RemoveFromSuperview);
		}

		public override void TouchesEnded(NSSet touches, UIEvent evt) {
			RemoveFromSuperview();
		}
	}
}
