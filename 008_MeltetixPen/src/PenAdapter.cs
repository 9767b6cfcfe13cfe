/*
 * Connects to an accessory offering one of protocolStrings, decodes its input stream and sends pen
 * events down a chain of handlers: PenStreamDelegate parses the bytes, PenHoverLayer draws the
 * hover dot, PenThreadHandler posts to the main thread (polling mode only), PenAwayHandler
 * collapses away events, and PenCalibrator maps points before they reach the caller's handler.
 * Bytes arrive in one of three ways: a stream data notification, a callback registered with
 * JailbreakSupport when polling, or PollAccessoryStream. The notification and polling-loop paths
 * read and parse under lockObject. A disconnect drops the chain and listens for connections again,
 * and each new connection builds a fresh chain.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using MonoTouch.ExternalAccessory;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;

namespace Meltetix.Pen {
	public partial class PenAdapter : IDisposable {
		/// <summary>
		/// An accessory is used when its protocol list contains one of these, and the session is
		/// opened with the first one matched.
		/// </summary>
		private readonly string[] protocolStrings = { "com.touchkit.pen" };

		/// <summary>
		/// Shared by the connect, disconnect, data and polling paths so that session,
		/// streamDelegate and penConnected change together.
		/// </summary>
		private object lockObject = new object();

		private UIView view;
		private PenEventHandler handler;
		private NSObject accessoryConnectedObserver;
		private NSObject accessorySentDataObserver;
		private bool penConnected = false;
		private PenStreamDelegate streamDelegate;
		private PenCalibrator penCalibrator;
		private PenAwayHandler penAwayHandler;
		private PenHoverLayer hoverLayer;
		private PenThreadHandler threadHandler;

		private EASession session;
		private EAAccessory accessory;

		/// <summary>
		/// The caller's handler (none here) sits behind the calibrator, which sits behind the away
		/// handler; the handler field keeps the away handler, the outer end that disconnects report
		/// to.
		/// </summary>
		public PenAdapter(UIView aView) {
			view = aView;
			penCalibrator = new PenCalibrator(aView, null);
			penAwayHandler = new PenAwayHandler(aView, penCalibrator);
			handler = penAwayHandler;
			Initialize();
		}

		/// <summary>
		/// Same chain as above, with aHandler receiving the calibrated points.
		/// </summary>
		public PenAdapter(UIView aView, PenEventHandler aHandler) {
			view = aView;
			penCalibrator = new PenCalibrator(aView, aHandler);
			penAwayHandler = new PenAwayHandler(aView, penCalibrator);
			handler = penAwayHandler;
			Initialize();
		}

		public bool PenConnected { get { return penConnected; } }

		public bool RemembersCalibration { get { return penCalibrator.RemembersCalibration; } set { penCalibrator.RemembersCalibration = value; } }

		private bool usePolling = false;

		private bool reportedError = false;

		private void Initialize() {
			// A calibration remembered at the last use comes back with the setting.
			if (Preferences.touchkitRemembersCalibration) {
				RemembersCalibration = true;
			}
			
			EAAccessoryManager.SharedAccessoryManager.RegisterForLocalNotifications();
			
			accessoryConnectedObserver = NSNotificationCenter.DefaultCenter.AddObserver(EAAccessoryManager.DidConnectNotification, AccessoryConnected);
			// A null observer from AddObserver switches to polling mode: events then go through a
			// PenThreadHandler, and reads come from a callback registered with JailbreakSupport.
			usePolling = accessoryConnectedObserver == null;
			if (usePolling) {
				JailbreakSupport.Initialize();
			}
			ConnectToPen();
		}

		private void AccessoryConnected(NSNotification aNotification) {
			ConnectToPen();
		}

		/// <summary>
		/// Runs on the accessory's Disconnected event; handler.PenAwayEvent reaches the away
		/// handler, which sends a single hover and up at (0,0) before the away event.
		/// </summary>
		private void PenDisconnected(object aSource, EventArgs aEventArgs) {
			lock (lockObject) {
				NSNotificationCenter.DefaultCenter.RemoveObserver(accessoryConnectedObserver);
				if (accessorySentDataObserver != null) {
					NSNotificationCenter.DefaultCenter.RemoveObserver(accessorySentDataObserver);
				}
				penConnected = false;
				session = null;
				handler.PenAwayEvent();
			}
			// Remove the hover effect or any other state layer
			// without calling back into us.
			accessorySentDataObserver = null;
			streamDelegate = null;
			hoverLayer = null;
			threadHandler = null;
			penCalibrator.EnsureCalibrationLayerRemoved();

			// Listening again lets AccessoryConnected rebuild the chain when the pen comes back.
			accessoryConnectedObserver = NSNotificationCenter.DefaultCenter.AddObserver(EAAccessoryManager.DidConnectNotification, AccessoryConnected);
		}

		public void Dispose() {
			lock (lockObject) {
				accessory = null;
			}
			Thread.Sleep(500);
			NSNotificationCenter.DefaultCenter.RemoveObserver(accessoryConnectedObserver);
			if (accessorySentDataObserver != null) {
				NSNotificationCenter.DefaultCenter.RemoveObserver(accessorySentDataObserver);
			}
			accessorySentDataObserver = null;
			accessoryConnectedObserver = null;
			view = null;
			handler = null;
			streamDelegate = null;
			if (session != null) {
				// Detaches the disconnect handler so the released session's accessory no longer
				// calls back into this adapter.
				session.Accessory.Disconnected -= PenDisconnected;
			}
			session = null;
			hoverLayer = null;
			threadHandler = null;
			penCalibrator.EnsureCalibrationLayerRemoved();
			penCalibrator = null;
			((IDisposable) JailbreakSupport.Instance).Dispose();
		}

		private void ConnectToPen() {
			EAAccessory[] accessories = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories;

			// Every connected accessory is checked, and a later match replaces the session of an
			// earlier one, so the last matching accessory ends up connected.
			for (int i = 0; i < accessories.Length; i++) {
				accessory = accessories[i];
				for (int j = 0; j < protocolStrings.Length; j++) {
					string protocolString = protocolStrings[j];
					if (accessory.Protocols.Contains(protocolString)) {
						lock (lockObject) {	
							// Closing, unscheduling and detaching the old session first keeps one
							// stream feeding streamDelegate and one Disconnected handler per
							// connection.
							if (session != null) {
								session.InputStream.Close();
								session.InputStream.Unschedule(NSRunLoop.Current, NSRunLoop.NSDefaultRunLoopMode);
								session.Accessory.Disconnected -= PenDisconnected;
							}
							session = new EASession(accessory, protocolString);
							if (accessorySentDataObserver != null) {
								NSNotificationCenter.DefaultCenter.RemoveObserver(accessorySentDataObserver);
							}
							// Events go through the hover layer first (and, when polling, on to the
							// main thread) before the away handler.
							if (usePolling) {
								threadHandler = new PenThreadHandler(view, handler);
							}
							// The layer wraps the thread handler when polling and the away handler
							// otherwise; false keeps hover events at the layer, which draws them
							// instead of passing them on.
							hoverLayer = new PenHoverLayer(view, usePolling ? threadHandler : handler, false);
							streamDelegate = new PenStreamDelegate(session, hoverLayer) { View = view };
							session.InputStream.Delegate = streamDelegate;
							accessorySentDataObserver = NSNotificationCenter.DefaultCenter.AddObserver(new NSString(session.InputStream.DataReceivedNotification), AccessorySentData);
							penConnected = true;
							session.InputStream.Schedule(NSRunLoop.Current, NSRunLoop.NSDefaultRunLoopMode);
							session.InputStream.Open();
							if (usePolling) {
								JailbreakSupport.SystemVersion = new Version(UIDevice.CurrentDevice.SystemVersion);
								JailbreakSupport.Instance.Register(new UIEventHandler(delegate {
									byte[] data = session.InputStream.ReadBuffer();
									if ((data != null) && (data.Length > 0)) {
										Int32 start = 0;
										// ParseBytes takes at most 1018 bytes per call and returns
										// where the next call starts, so 2000 bytes go through as
										// 0 to 1018 to 2000.
										while (start < (data).Length) {
											start = streamDelegate.ParseBytes(data, start);
										}
									}
								}));
							}
							accessory.Disconnected += PenDisconnected;
							Restore();
						}
						// Leaves the protocol loop only; the outer loop goes on to the next
						// accessory.
						break;
					}
				}
			}
		}

		public void PollAccessoryStream(object aStream) {
			// The lock is held for the whole loop, so AccessorySentData and ConnectToPen on other
			// threads wait until penConnected turns false.
			lock (lockObject) {
				while (penConnected) {
					if (session.InputStream == null) {
						penConnected = false;
						// PenDisconnected takes lockObject again; C# monitors are re-entrant, so
						// this thread gets it without blocking.
						PenDisconnected(this, EventArgs.Empty);
						return;
					}
					Debug.WriteLine("101: " + session.InputStream.HasBytesAvailable());
					// Bytes are read only while a stream delegate exists, and the 1 ms sleep below
					// keeps the loop from spinning.
					if (session.InputStream.HasBytesAvailable() && streamDelegate != null) {
						byte[] buf = session.InputStream.ReadBuffer();
						Int32 start = 0;
						while (start < buf.Length) {
							start = streamDelegate.ParseBytes(buf, start);
						}
					}
					Thread.Sleep(1);
				}
			}
		}

		public void Calibrate() {
			penCalibrator.StartCalibration();
		}

		/// <summary>
		/// Puts the hover layer of a new connection on the view.
		/// </summary>
		private void Restore() {
			view.Layer.AddSublayer(hoverLayer);
		}

		private void AccessorySentData(NSNotification n) {
			lock(lockObject) {
				// Runs on each data notification; session is read under the lock, after
				// ConnectToPen has set it.
				byte[] data = session.InputStream.ReadBuffer();
				if ((data != null) && (data.Length > 0)) {
					Int32 start = 0;
					while (start < (data).Length) {
						start = streamDelegate.ParseBytes(data, start);
					}
				}
			}
		}
	}
}
