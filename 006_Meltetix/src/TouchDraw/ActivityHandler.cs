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
	/// Tells the screens that registered for a phase of an activity when it is reached, one after
	/// another in the order they registered.
	/// </summary>
	public class ActivityHandler
	{
		public static readonly ActivityHandler Instance = new ActivityHandler ();

		private readonly List<KeyValuePair<ActivityPhase, Func<bool, Task>>> activities = new List<KeyValuePair<ActivityPhase, Func<bool, Task>>> ();

		public void RegisterActivity (ActivityPhase aPhase, Func<bool, Task> aActivity)
		{
			activities.Add (new KeyValuePair<ActivityPhase, Func<bool, Task>> (aPhase, aActivity));
		}

		/// <summary>
		/// The activity has reached the phase; aAnimated says whether the screens may animate.
		/// </summary>
		public async Task PhaseReached (ActivityPhase aPhase, bool aAnimated)
		{
			foreach (KeyValuePair<ActivityPhase, Func<bool, Task>> vActivity in activities.ToArray ())
				if (vActivity.Key == aPhase)
					await vActivity.Value (aAnimated);
		}
	}
}
