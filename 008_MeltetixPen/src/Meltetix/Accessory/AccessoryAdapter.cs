using System;
using System.Linq;
using MonoTouch.ExternalAccessory;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;

namespace Meltetix.Accessory {
	/// <summary>
	/// Base for a single-protocol accessory link. Subclasses read data through DataReceived and
	/// react through HandleConnected and HandleDisconnected.
	/// </summary>
	public class AccessoryAdapter : IDisposable {
		/// <summary>
		/// Specifies the protocol string with which to connect
		/// </summary>
		private readonly string protocol;

		/// <summary>
		/// Observes the external accessory connected event
		/// </summary>
		private NSObject accessoryConnectedObserver;

		/// <summary>
		/// Check if the accessory is connected
		/// </summary>
		private Boolean accessoryConnected = false;

		public Boolean IsAccessoryConnected { get { return accessoryConnected; } }

		/// <summary>
		/// EASession with external accessory
		/// </summary>
		private EASession session;

		/// <summary>
		/// Connected accessory
		/// </summary>
		private EAAccessory accessory;

		protected AccessoryAdapter(String aProtocol) {
			protocol = aProtocol;
			Initialize();
		}

		public void Dispose() {
			NSNotificationCenter.DefaultCenter.RemoveObserver(accessoryConnectedObserver);
			accessoryConnectedObserver = null;
			accessory = null;
			session = null;
		}

		private void Initialize() {
			EAAccessoryManager.SharedAccessoryManager.RegisterForLocalNotifications();

			accessoryConnectedObserver = NSNotificationCenter.DefaultCenter.AddObserver(EAAccessoryManager.DidConnectNotification, AccessoryConnected);
			ConnectToAccessory();
		}

		/// <summary>
		/// Activated when an external accessory is connected.
		/// </summary>
		private void AccessoryConnected(NSNotification aNotification) {
			// If already connected, the current session is kept and the new accessory is ignored.
			if (accessoryConnected)
				return;
			ConnectToAccessory();
		}

		/// <summary>
		/// Handles the disconnect and tries to connect again
		/// </summary>
		private void AccessoryDisconnected(object aSource, EventArgs aEventArgs) {
			// The subclass hook runs while the flag is still true; then the adapter rescans.
			HandleDisconnected();
			accessoryConnected = false;
			ConnectToAccessory();
		}

		/// <summary>
		/// Handle EASession and EAAccessory connection for a input stream data protocol
		/// </summary>
		private void ConnectToAccessory() {
			//The Connected signal can occur at anytime. Ignore to determine how many ohther
			//devices are connected.
			if (accessoryConnected)
				return;

			EAAccessory[] accessories = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories;
			
			// Opens a session for every accessory carrying the protocol. Each one calls
			// HandleConnected, and the fields keep the last accessory scanned.
			for (int i = 0; i < accessories.Length; i++) {
				accessory = accessories[i];
				if (accessory.Protocols.Contains(protocol)) {
					//Disconnect whenever another accessory that has our protocol it gets connected
					accessory.Disconnected += AccessoryDisconnected;
					session = new EASession(accessory, protocol);
					session.InputStream.OnEvent += DataReceived;
					// Stream events arrive on the calling thread's run loop.
					session.InputStream.Schedule(NSRunLoop.Current, NSRunLoop.NSDefaultRunLoopMode);
					session.InputStream.Open();
					accessoryConnected = true;
					HandleConnected();
				}
			}
		}

		/// <summary>
		/// Called when the input stream of the session reports an event.
		/// </summary>
		public virtual void DataReceived(object sender, NSStreamEventArgs e) { }


		/// <summary>
		/// Allow subclasses to see the connect and disconnect
		/// </summary>
		 public virtual void HandleConnected() {}
		 public virtual void HandleDisconnected() {}
	}
}
