// Stand-in for MonoTouch.ExternalAccessory (EAAccessoryManager, EAAccessory, EASession): an
// accessory is made with its protocol strings and connected through the shared manager
// (which posts DidConnectNotification); Send fills the input stream of each of its open
// sessions with bytes, Disconnect raises Disconnected.
using System;
using System.Collections.Generic;
using MonoTouch.Foundation;

namespace MonoTouch.ExternalAccessory
{
	public class EAAccessory : NSObject
	{
		private readonly List<EASession> sessions = new List<EASession>();

		public EAAccessory(params string[] aProtocols) { Protocols = aProtocols; }

		public string[] Protocols { get; private set; }

		public event EventHandler Disconnected;

		internal void AddSession(EASession aSession)
		{
			lock (sessions) sessions.Add(aSession);
		}

		/// <summary>The accessory sends bytes: every session opened on it receives them.</summary>
		public void Send(byte[] aBytes)
		{
			EASession[] vSessions;
			lock (sessions) vSessions = sessions.ToArray();
			foreach (var vSession in vSessions)
				vSession.InputStream.Fill(aBytes);
		}

		/// <summary>The accessory is unplugged.</summary>
		public void Disconnect()
		{
			EAAccessoryManager.SharedAccessoryManager.Remove(this);
			var vHandlers = Disconnected;
			if (vHandlers != null)
				vHandlers(this, EventArgs.Empty);
		}
	}

	public class EASession : NSObject
	{
		public EASession(EAAccessory aAccessory, string aProtocol)
		{
			InputStream = new NSInputStream();
			Accessory = aAccessory;
			aAccessory.AddSession(this);
		}

		public EAAccessory Accessory { get; private set; }

		public NSInputStream InputStream { get; private set; }
	}

	public class EAAccessoryManager : NSObject
	{
		private static readonly EAAccessoryManager shared = new EAAccessoryManager();
		private readonly List<EAAccessory> connected = new List<EAAccessory>();

		public static readonly NSString DidConnectNotification = new NSString("EAAccessoryDidConnectNotification");

		public static EAAccessoryManager SharedAccessoryManager { get { return shared; } }

		public EAAccessory[] ConnectedAccessories
		{
			get { lock (connected) return connected.ToArray(); }
		}

		public void RegisterForLocalNotifications()
		{
		}

		/// <summary>An accessory is plugged in: it is listed and DidConnectNotification is posted.</summary>
		public void Connect(EAAccessory aAccessory)
		{
			lock (connected) connected.Add(aAccessory);
			NSNotificationCenter.DefaultCenter.PostNotificationName(DidConnectNotification.ToString());
		}

		internal void Remove(EAAccessory aAccessory)
		{
			lock (connected) connected.Remove(aAccessory);
		}
	}
}
