// Stand-in for MonoTouch.Foundation.NSNotificationCenter, NSNotification and NSTimer: observers
// by name, a posted notification reaches them at once on the posting thread.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MonoTouch.Foundation
{
	public class NSNotification : NSObject
	{
		internal NSNotification() { }
	}

	public class NSNotificationCenter : NSObject
	{
		private static readonly NSNotificationCenter defaultCenter = new NSNotificationCenter();
		private readonly List<Observer> observers = new List<Observer>();

		public static NSNotificationCenter DefaultCenter { get { return defaultCenter; } }

		public NSObject AddObserver(NSString aName, Action<NSNotification> aHandler)
		{
			var vObserver = new Observer { Name = aName.ToString(), Handler = aHandler };
			lock (observers) observers.Add(vObserver);
			return vObserver;
		}

		public void RemoveObserver(NSObject aObserver)
		{
			lock (observers) observers.Remove(aObserver as Observer);
		}

		internal void PostNotificationName(string aName)
		{
			Observer[] vTargets;
			lock (observers) vTargets = observers.Where(vObserver => vObserver.Name == aName).ToArray();
			// Foundation's notification carries a name, a sender and user info; this one carries
			// none of them, so handlers here can read nothing from it.
			var vNotification = new NSNotification();
			foreach (var vObserver in vTargets)
				vObserver.Handler(vNotification);
		}

		private sealed class Observer : NSObject
		{
			public string Name;
			public Action<NSNotification> Handler;
		}
	}

	public class NSTimer : NSObject
	{
	}
}
