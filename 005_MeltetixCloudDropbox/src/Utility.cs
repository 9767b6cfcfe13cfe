using System;
using System.Globalization;

namespace Meltetix.Cloud.Dropbox
{
   /// <summary>
   /// Turns the text values of a reply into dates, flags and amounts.
   /// </summary>
   public static class Utility
   {
      /// <summary>
      /// Reads an RFC 1123 date ("Sat, 21 Aug 2010 22:31:20 +0000") or any invariant-culture date, as UTC.
      /// </summary>
      public static DateTime ParseDate(string aValue)
      {
         return DateTime.Parse(aValue, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
      }

      /// <summary>
      /// "true" in any case is true; anything else, null included, is false.
      /// </summary>
      public static bool ParseBoolean(string aValue)
      {
         return string.Equals(aValue, "true", StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>
      /// A byte count; null or empty is zero.
      /// </summary>
      public static long ParseAmount(string aValue)
      {
         return string.IsNullOrEmpty(aValue) ? 0 : long.Parse(aValue, CultureInfo.InvariantCulture);
      }
   }
}
