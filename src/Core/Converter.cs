using System;
using System.Globalization;
using Welririx.Core.Business;

namespace Welririx.Core
{
	/// <summary>
	/// Conversions in the invariant culture: null and DBNull give the NullDefault of the target type,
	/// and malformed text throws, as Convert does.
	/// </summary>
	public static class Converter
	{
		public static string CastToString(object value)
		{
			if (value == null || value is DBNull) return NullDefault.StringDefault;
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static int CastToInt(object value)
		{
			if (value == null || value is DBNull) return NullDefault.IntDefault;
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static double CastToDouble(object value)
		{
			if (value == null || value is DBNull) return NullDefault.DoubleDefault;
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}
	
		/// <summary>"TRUE", "YES" and "1" (any case) are true; anything else is false.</summary>
		public static bool StringToBoolean(string value)
		{
			string s = CastToString(value).Trim().ToUpperInvariant();
			return s == "TRUE" || s == "YES" || s == "1";
		}

		/// <summary>The exception's type and message, with those of its inner exceptions.</summary>
		public static string ExceptionToString(Exception ex)
		{
			string s = string.Empty;
			for (; ex != null; ex = ex.InnerException)
				s += (s.Length > 0 ? " / " : string.Empty) + ex.GetType().FullName + ": " + ex.Message;
			return s;
		}

		public static string ResultToString(Result result)
		{
			return result == null ? NullDefault.StringDefault : result.Description;
		}
	}
}
