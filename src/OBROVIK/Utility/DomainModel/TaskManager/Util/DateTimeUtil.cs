/*
 * Converts between DateTime and counts since the Unix epoch, in milliseconds or seconds, and maps
 * a locale code to a date format string. Each method builds its own epoch value, and no state is
 * shared.
 */
using System;

namespace OBROVIK.Utility.DomainModel.TaskManager.Util
{
	public static class DateTimeUtil
	{
		/// <summary>
		/// Adds the count to the UTC epoch, so the result is UTC. For example, 1000 gives one
		/// second past the epoch, and negative values fall before it.
		/// </summary>
		public static DateTime MilliSecToDateTime( this long millisec )
		{
			var unixStartTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

			return DateTime.SpecifyKind( unixStartTime, DateTimeKind.Utc ).AddMilliseconds( millisec );
		}

		/// <summary>
		/// Subtract ignores timeInDT.Kind, so a local time is treated as UTC. The cast truncates
		/// the fraction toward zero.
		/// </summary>
		public static long DateTimeToMilliSec( DateTime timeInDT )
		{
			var unixStartTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

			return ( long ) timeInDT.Subtract( unixStartTime ).TotalMilliseconds;
		}

		/// <summary>
		/// Whole seconds, truncated; for example, 1.9 seconds past the epoch gives 1.
		/// </summary>
		public static long ToUnixTimeInSeconds( this DateTime timeInDT )
		{
			var unixStartTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

            return ( long ) timeInDT.Subtract( unixStartTime ).TotalSeconds;
		}

		/// <summary>
		/// ToLowerInvariant makes matching case-insensitive, so "EN-US" matches. A null locale
		/// throws, and unlisted codes get the year-first default.
		/// </summary>
		public static string GetDateFormat( string clientLocale )
		{
			switch ( clientLocale.ToLowerInvariant() )
			{
				case "en":
				case "en-us":
					return "MM/dd/yyyy hh:mm tt";
				case "es":
				case "fr":
				case "fr-fr":
				case "it":
				case "it-it":
				case "es-es":
				case "es-mx":
				case "es-ar":
				case "es-co":
				case "es-cl":
				case "fr-ch":
				case "it-ch":
					return "dd/MM/yyyy HH:mm";
				case "de":
				case "de-de":
					return "yyyy-MM-dd HH:mm";
				case "ja":    //Japanese
				default:
					return "yyyy/MM/dd HH:mm";
			}
		}

		/// <summary>
		/// Uses the same locale groups without the time part. The default applies only when the
		/// argument is omitted, not when null is passed.
		/// </summary>
		public static string GetDateFormatSimple( string clientLocale = "en-us" )
		{
			switch ( clientLocale.ToLowerInvariant() )
			{
				case "en":
				case "en-us":
					return "MM/dd/yyyy";
				case "es":
				case "fr":
				case "fr-fr":
				case "it":
				case "it-it":
				case "es-es":
				case "es-mx":
				case "es-ar":
				case "es-co":
				case "es-cl":
				case "fr-ch":
				case "it-ch":
					return "dd/MM/yyyy";
				case "de":
				case "de-de":
					return "yyyy-MM-dd";
				case "ja":    //Japanese
				default:
					return "yyyy/MM/dd";
			}
		}
	}
}
