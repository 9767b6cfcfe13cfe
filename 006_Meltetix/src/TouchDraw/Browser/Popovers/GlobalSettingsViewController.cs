using System;
using Meltetix.Actions;
using Meltetix.Menus;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser.Popovers
{
	/// <summary>
	/// The settings of the whole app, shown modally from the browser: a switch for each of the
	/// user's preferences, and Done to close.
	/// </summary>
	public class GlobalSettingsViewController : MenuViewController
	{
		public GlobalSettingsViewController()
			: this(new Section("settings") { Name = "Settings" })
		{
		}

		private GlobalSettingsViewController(Section aSection)
			: base(aSection)
		{
			aSection.Add(new BooleanValueActionElement("paging", new PreferenceAction("ContinuousPaging")) { Name = "Continuous Paging" });
			aSection.Add(new BooleanValueActionElement("icons", new PreferenceAction("UseLargeIcons")) { Name = "Large Icons" });
			aSection.Add(new ActionElement("done", () => ((UIViewController)NavigationController ?? this).DismissViewController(true, null)) { Name = "Done" });
		}

		/// <summary>
		/// One preference of Preferences, kept in the user's defaults under its key.
		/// </summary>
		private class PreferenceAction : ValueAction<bool>
		{
			private readonly string key;

			public PreferenceAction(string aKey)
			{
				key = aKey;
			}

			public Type ValueType
			{
				get { return typeof(bool); }
			}

			public void SetValue(object aContext, bool aValue, bool aFinal)
			{
				NSUserDefaults.StandardUserDefaults.SetString(aValue.ToString(), key);
			}

			bool ValueAction<bool>.Value
			{
				get
				{
					bool vValue;
					return bool.TryParse(NSUserDefaults.StandardUserDefaults.StringForKey(key), out vValue) && vValue;
				}
				set { SetValue(null, value, true); }
			}
		}
	}
}
