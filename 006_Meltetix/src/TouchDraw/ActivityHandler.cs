using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The phases of an activity the app leaves the browser for, such as editing a drawing.
	/// </summary>
	public enum ActivityPhase
	{
		DONE
	}

	/// <summary>
	/// The screens registered for a phase of an activity, in the order they registered.
	/// </summary>
	public class ActivityHandler
	{
		public static readonly ActivityHandler Instance = new ActivityHandler ();

		private readonly List<KeyValuePair<ActivityPhase, Func<bool, Task>>> activities = new List<KeyValuePair<ActivityPhase, Func<bool, Task>>> ();

		public void RegisterActivity (ActivityPhase aPhase, Func<bool, Task> aActivity)
		{
			activities.Add (new KeyValuePair<ActivityPhase, Func<bool, Task>> (aPhase, aActivity));
		}
	}
}
