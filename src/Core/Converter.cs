using System;
using System.Globalization;
using Welririx.Core.Business;

namespace Welririx.Core
{
	/// <summary>
	/// Lenient conversions: null, DBNull and unreadable text give the NullDefault of the target type.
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
			string s = value as string;
			if (s == null) return Convert.ToInt32(value, CultureInfo.InvariantCulture);
			int i;
			if (int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
			double d;
			if (double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return Convert.ToInt32(d);
			return NullDefault.IntDefault;
		}

		public static double CastToDouble(object value)
		{
			if (value == null || value is DBNull) return NullDefault.DoubleDefault;
			string s = value as string;
			if (s == null) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			double d;
			return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : NullDefault.DoubleDefault;
		}
	}
}
