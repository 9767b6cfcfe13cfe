using System;

namespace Meltetix.Services
{
	/// <summary>
	/// The connections a service may use.
	/// </summary>
	[Flags]
	public enum ServiceType
	{
		Network = 1,
		Wifi = 2
	}
}
