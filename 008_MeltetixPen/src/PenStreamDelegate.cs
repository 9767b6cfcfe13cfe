using System;
using System.Diagnostics;
using System.Drawing;
using MonoTouch.ExternalAccessory;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Meltetix.MonoTouch.Threading;

namespace Meltetix.Pen {
	/// <summary>
	/// Decodes the pen's 6-byte packets. Byte 0 is the code: 0 pen up with the switch pressed (a
	/// tap), 2 or 3 hovering, 4 or 5 tip down (the first after an up is the down, the rest drag), 7
	/// pen up (tap reset); any other code is logged and its packet skipped.
	/// </summary>
	public partial class PenStreamDelegate : NSStreamDelegate {
		// Control variables
		public const uint EAD_INPUT_BUFFER_SIZE = 512;
		/// <summary>
		/// MASK = size - 1 works as the wrap for head and tail only because 1024 is a power of two,
		/// e.g. (1023 + 2) &amp; 1023 = 1.
		/// </summary>
		public const int PEN_DATA_BUFFER_SIZE = 1024;
		public const int MASK = 1023;

		private EASession session;
		private PenEventHandler handler;
		private byte[] intbuf;
		private int head;
		private int tail;
		bool onGoingParseData;
		int PenDataLen;
		const int packetSize = 6;
		private bool NextPacketPenDown;
		private byte[] packet = new byte[packetSize];
		private bool lastWasMoveOrDown;
		private bool broadcastedSwitch;
		private int tapCount;
		private MTTimer tapTimer;

		/// <summary>
		/// The view the pen's range covers; points are handed on in its points.
		/// </summary>
		public UIView View { get; set; }

		public PenStreamDelegate(EASession aSession, PenEventHandler aHandler) {
			session = aSession;
			handler = aHandler;
			intbuf = new byte[PEN_DATA_BUFFER_SIZE];
			head = 0;
			tail = 0;
			tapTimer = new MTTimer { Finish = HandleSingleTap };
		}

		/// <summary>
		/// Puts the bytes from aStart into the ring, no more than it holds beside a partial packet,
		/// and parses every whole packet; a partial one waits there for the rest. Returns where the
		/// bytes not yet taken start.
		/// </summary>
		public int ParseBytes(byte[] aData, int aStart) {
			int vCount = Math.Min(aData.Length - aStart, PEN_DATA_BUFFER_SIZE - packetSize);
			for (int i = 0; i < vCount; i++) {
				intbuf[tail] = aData[aStart + i];
				tail = (tail + 1) & MASK;
			}
			ParsePenData();
			return aStart + vCount;
		}

		/// <summary>
		/// Logs stream events only; bytes are read elsewhere.
		/// </summary>
		public override void HandleEvent(NSStream theStream, NSStreamEvent streamEvent) {
			switch (streamEvent) {
				case NSStreamEvent.None:
					Debug.WriteLine("10: None event!");
					break;
				case NSStreamEvent.EndEncountered:
					Debug.WriteLine("50: EndEncountered!");
					break;
				case NSStreamEvent.ErrorOccurred:
					Debug.WriteLine("60: ErrorOccurred!");
					break;
				case NSStreamEvent.HasBytesAvailable:
					Debug.WriteLine("70: HasBytesAvailable!");
					break;
				case NSStreamEvent.HasSpaceAvailable:
					Debug.WriteLine("80: HasSpaceAvailable!");
					break;
				case NSStreamEvent.OpenCompleted:
					Debug.WriteLine("20: OpenCompleted!");
					break;
				default:
					break;
			}
		}

		public void HandleStreamEvent(object sender, NSStreamEventArgs e) {
			NSInputStream s = (NSInputStream) sender;
			if (s.HasBytesAvailable()) {
				byte[] buf = s.ReadBuffer();

				Int32 start = 0;
				while (start < buf.Length) {
					start = this.ParseBytes(buf, start);
				}
			}
		}

		/// <summary>
		/// When the data runs past the end of the ring, the rest wraps to index 0 and head is
		/// pushed forward by the same amount.
		/// </summary>
		public void ReadData() {
			NSInputStream instream = session.InputStream;
			byte[] data = instream.ReadBuffer();
			int lentToRead = intbuf.Length - tail;

			if (data.Length <= lentToRead) {
				Array.Copy(data, 0, intbuf, tail, data.Length);
				this.tail = (tail + data.Length) & MASK;
			} else {
				Array.Copy(data, 0, intbuf, tail, lentToRead);
				Array.Copy(data, lentToRead, intbuf, 0, data.Length - lentToRead);
				this.head = (head + data.Length - lentToRead) & MASK;
				this.tail = (tail + data.Length) & MASK;
			}

			Debug.WriteLine("32: wrote to intbuf, tail = " + tail + ", head = " + head);
		}

		public void DataReceived() {
			while (tail - head != 0) {
				ParsePenData();
			}
		}

		private void ParsePenData() {
			Debug.WriteLine("16: In ParsePenData, tail = " + tail + " and head = " + head);

			while (((tail - head) & MASK) >= packetSize) {
				if (!onGoingParseData) {
					PenDataLen = intbuf[head] & 0xff;
				} else {
					onGoingParseData = false;
				}
				ParsePacket(intbuf);

			}
		}

		private void ParsePacket(byte[] _buf) {
			Debug.WriteLine("18: In ParsePacket");
			if (_buf != packet) {
				for (int i = 0; i < packetSize; i++) {
					packet[i] = _buf[(head + i) & MASK];
				}
			}

			if (!NextPacketPenDown) {
				head = (packetSize + head) & MASK;
			}
			broadcastedSwitch = false;
			NextPacketPenDown = false;
			// X comes from bytes 1-2 and Y from bytes 4-5, low byte first, divided by 32767. Bytes
			// 0xFF,0x3F give 16383/32767 ≈ 0.5; values up to 65535 give about 2.
			// That fraction of the view's size is the point in the view.
			PointF vPoint = new PointF((float)(((packet[2] & 0xff) << 8) | (packet[1] & 0xff)) / 32767f, (float) (((packet[5] & 0xff) << 8) | (packet[4] & 0xff)) / 32767);
			vPoint = new PointF(vPoint.X * View.Bounds.Width, vPoint.Y * View.Bounds.Height);
			// The switch counts as pressed when bit 0 of byte 0 is clear.
			bool switchPressed = (packet[0] & 1) == 0;
			switch (packet[0]) {
				case 0:
					Debug.WriteLine("5");
					lastWasMoveOrDown = false;
					handler.PenUpEvent(vPoint, switchPressed);
					if (switchPressed) {
						broadcastedSwitch = true;
						if (tapCount != 0) {
							tapTimer.Stop();
						}
						tapCount++;
						// Each pressed up restarts a 100 ms timer and counts a tap; code 7 resets
						// the count.
						tapTimer.Start(100);
					}
					break;
				case 7:
					Debug.WriteLine("6");
					lastWasMoveOrDown = false;
					handler.PenUpEvent(vPoint, switchPressed);
					tapCount = 0;
					break;
				case 2:
				case 3:
					handler.PenHoverEvent(vPoint);
					break;
				case 4:
				case 5:
					if (lastWasMoveOrDown) {
						handler.PenDragEvent(vPoint, switchPressed);
					} else {
						handler.PenDownEvent(vPoint, switchPressed);
					}
					lastWasMoveOrDown = true;
					break;
				default:
					Debug.WriteLine("7");
					Debug.WriteLine(string.Format(" packet[0]: {0} packet[1-2]: [{1},{2}] packet [4-5]: [{3},{4}]", packet[0], packet[1], packet[2], packet[4], packet[5]));
					break;
			}
		}

		[Export("HandleSingleTap")]
		public void HandleSingleTap() {
			// Fewer than two taps fire a single switch event. Otherwise a double tap follows after
			// 100 ms. The count is cleared either way.
			if (tapCount < 2) {
				handler.PenSwitchEvent(1);
			} else {
				MainThread.ExecuteAfterDelay(100, HandleDoubleTap);
			}
			tapCount = 0;
		}

		public void HandleDoubleTap() {
			handler.PenSwitchEvent(2);
		}
	}
}
