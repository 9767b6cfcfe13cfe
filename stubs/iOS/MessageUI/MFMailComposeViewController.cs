// Stand-in for MonoTouch.MessageUI.MFMailComposeViewController: this host has a mail account,
// so CanSendMail is true; the composer keeps the subject and attachments set on it and shows as
// a presented controller until it is dismissed. Nothing is sent.
using System;
using System.Collections.Generic;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.MessageUI
{
	public enum MFMailComposeResult { Cancelled, Saved, Sent, Failed }

	public class MFComposeResultEventArgs : EventArgs
	{
		public MFMailComposeResult Result { get; private set; }
	}

	public class MFMailComposeViewController : UINavigationController
	{
		private readonly List<Tuple<NSData, string, string>> attachments = new List<Tuple<NSData, string, string>>();

		public static bool CanSendMail { get { return true; } }

		public string Subject { get; private set; }

		/// <summary>Each attachment: data, MIME type, file name.</summary>
		public IReadOnlyList<Tuple<NSData, string, string>> Attachments { get { return attachments; } }

		public event EventHandler<MFComposeResultEventArgs> Finished;

		public void SetSubject(string aSubject) { Subject = aSubject; }

		public void AddAttachmentData(NSData aData, string aMimeType, string aFileName)
		{
			attachments.Add(Tuple.Create(aData, aMimeType, aFileName));
		}
	}
}
