// Stand-in for MonoTouch.UIKit.UIApplication and UIApplicationDelegate. UIApplication.Main does
// what iOS does at launch, on the calling thread: it creates the delegate registered under the
// given name ([Register] name or class name), calls FinishedLaunching and OnActivated, runs the
// main-thread queue until it is idle, prints the key window's view tree as the screen (type,
// frame, title or text), calls WillTerminate and returns.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UIApplicationDelegate : NSObject
	{
		public virtual UIWindow Window { get; set; }

		public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) { return true; }
		public virtual void OnActivated(UIApplication application) { }
		public virtual void DidEnterBackground(UIApplication application) { }
		public virtual void WillTerminate(UIApplication application) { }
	}

	public class UIApplication : UIResponder
	{
		private static readonly UIApplication shared = new UIApplication();

		public static UIApplication SharedApplication { get { return shared; } }

		public UIWindow KeyWindow { get; internal set; }

		private UIApplicationDelegate Delegate { get; set; }

		public static void Main(string[] args, string principalClassName, string delegateClassName)
		{
			Type vType = AppDomain.CurrentDomain.GetAssemblies()
				.Where(vAssembly => !vAssembly.IsDynamic)
				.SelectMany(vAssembly => { try { return vAssembly.GetTypes(); } catch (ReflectionTypeLoadException vException) { return vException.Types.Where(vT => vT != null).ToArray(); } })
				.Where(vT => typeof(UIApplicationDelegate).IsAssignableFrom(vT) && !vT.IsAbstract)
				.OrderByDescending(vT => vT.Assembly == Assembly.GetEntryAssembly())
				.FirstOrDefault(vT => (vT.GetCustomAttribute<RegisterAttribute>(false)?.Name ?? vT.Name) == delegateClassName);
			if (vType == null)
				throw new InvalidOperationException("No UIApplicationDelegate registered as " + delegateClassName);
			shared.Delegate = (UIApplicationDelegate)Activator.CreateInstance(vType);
			shared.Delegate.FinishedLaunching(shared, null);
			shared.Delegate.OnActivated(shared);
			MainThreadQueue.RunUntilIdle();
			PrintScreen(Console.Out);
			shared.Delegate.WillTerminate(shared);
		}

		/// <summary>Writes the key window's view tree, one view a line, indented by depth.</summary>
		private static void PrintScreen(TextWriter aWriter)
		{
			if (shared.KeyWindow == null) {
				aWriter.WriteLine("(no key window)");
				return;
			}
			Print(aWriter, shared.KeyWindow, 0);
		}

		private static void Print(TextWriter aWriter, UIView aView, int aDepth)
		{
			string vText = aView.ScreenText;
			aWriter.WriteLine(new string(' ', 2 * aDepth) + aView.GetType().Name + " " + aView.Frame
				+ (vText != null ? " \"" + vText + "\"" : "") + (aView.Hidden ? " hidden" : ""));
			foreach (UIView vChild in aView.Subviews)
				Print(aWriter, vChild, aDepth + 1);
		}
	}
}
