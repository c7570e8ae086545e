using System;
using Welririx.Core.AccessControl;

namespace Welririx.Core
{
	/// <summary>
	/// Business-day arithmetic. Business days are the weekdays, Monday to Friday.
	/// </summary>
	public static class DateUtils
	{
		public static bool IsBusinessDay(DateTime date)
		{
			return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday;
		}

		/// <summary>
		/// Fills dates with the |count| successive business days after startDate plus startOffset
		/// calendar days, forward for a positive count and backward for a negative one; the start
		/// itself counts only when includeStartDate is set. A null or too short array is allocated.
		/// </summary>
		public static Result GetBusinessDays(ref DateTime[] dates, DateTime startDate, int startOffset, int count, bool includeStartDate, IAccessUser user)
		{
			int n = Math.Abs(count);
			if (dates == null || dates.Length < n) dates = new DateTime[n];
			int step = count < 0 ? -1 : 1;
			DateTime day = startDate.Date.AddDays(startOffset);
			if (!includeStartDate) day = day.AddDays(step);
			for (int i = 0; i < n; day = day.AddDays(step))
				if (IsBusinessDay(day)) dates[i++] = day;
			return Result.Success;
		}
	}
}
