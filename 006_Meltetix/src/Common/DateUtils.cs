using System;
using GalviZo;

namespace Meltetix.Common
{
	public static class DateUtils
	{
		/// <summary>
		/// When the file last changed, made or written, in UTC.
		/// </summary>
		public static DateTime GetLatestTimestamp(VFSFile aFile)
		{
			DateTime vCreated = aFile.CreationDate.ToUniversalTime();
			DateTime vModified = aFile.ModifiedDate.ToUniversalTime();
			return vCreated > vModified ? vCreated : vModified;
		}
	}
}
