// Stand-in for MonoTouch.Foundation.NSRunLoop, NSStream and NSInputStream: an input stream is a
// byte buffer that its producer (the accessory stand-in) fills; each fill reports
// HasBytesAvailable at once, on the filling thread, to the delegate, the OnEvent handlers and the
// stream's DataReceivedNotification observers.
using System;
using System.Collections.Generic;

namespace MonoTouch.Foundation
{
	[Flags]
	public enum NSStreamEvent
	{
		None = 0,
		OpenCompleted = 1,
		HasBytesAvailable = 2,
		HasSpaceAvailable = 4,
		ErrorOccurred = 8,
		EndEncountered = 16
	}

	public class NSStreamEventArgs : EventArgs
	{
		public NSStreamEventArgs(NSStreamEvent aStreamEvent) { StreamEvent = aStreamEvent; }
		public NSStreamEvent StreamEvent { get; private set; }
	}

	public class NSStreamDelegate : NSObject
	{
		public virtual void HandleEvent(NSStream theStream, NSStreamEvent streamEvent)
		{
		}
	}

	public class NSRunLoop : NSObject
	{
		[ThreadStatic] private static NSRunLoop current;

		public static NSRunLoop Current { get { return current ?? (current = new NSRunLoop()); } }

		public static readonly NSString NSDefaultRunLoopMode = new NSString("kCFRunLoopDefaultMode");
	}

	public class NSStream : NSObject
	{
		public NSStreamDelegate Delegate { get; set; }

		public event EventHandler<NSStreamEventArgs> OnEvent;

		internal bool IsOpen { get; private set; }

		public void Schedule(NSRunLoop aRunLoop, NSString aMode)
		{
		}

		public void Unschedule(NSRunLoop aRunLoop, NSString aMode)
		{
		}

		/// <summary>A closed stream reports nothing more.</summary>
		public void Close()
		{
			IsOpen = false;
		}

		public void Open()
		{
			IsOpen = true;
			Report(NSStreamEvent.OpenCompleted);
		}

		protected void Report(NSStreamEvent aEvent)
		{
			if (Delegate != null)
				Delegate.HandleEvent(this, aEvent);
			var vHandlers = OnEvent;
			if (vHandlers != null)
				vHandlers(this, new NSStreamEventArgs(aEvent));
		}
	}

	public class NSInputStream : NSStream
	{
		private readonly List<byte> buffer = new List<byte>();

		/// <summary>Name of the notification posted each time bytes arrive.</summary>
		public string DataReceivedNotification { get; private set; }

		public NSInputStream()
		{
			DataReceivedNotification = "NSInputStreamDataReceived-" + GetHashCode();
		}

		public bool HasBytesAvailable()
		{
			lock (buffer) return buffer.Count > 0;
		}

		/// <summary>Takes every byte that has arrived.</summary>
		public byte[] ReadBuffer()
		{
			lock (buffer) {
				byte[] vResult = buffer.ToArray();
				buffer.Clear();
				return vResult;
			}
		}

		/// <summary>The producer's side: appends bytes and reports them if the stream is open.</summary>
		public void Fill(byte[] aBytes)
		{
			lock (buffer) buffer.AddRange(aBytes);
			if (!IsOpen)
				return;
			Report(NSStreamEvent.HasBytesAvailable);
			NSNotificationCenter.DefaultCenter.PostNotificationName(DataReceivedNotification);
		}
	}
}
