using System;
using UnityEngine;

/// <summary>
/// The server clock: unix seconds of the wall clock, shifted by the offset to the server time that
/// the last getInfo reply gave. Dates are read in the local time zone.
/// </summary>
public static class TimeUtil
{
	// Server time minus local time, in seconds.
	private static int serviceOffset;

	public static void SetServiceTime(int serverTime)
	{
		serviceOffset = serverTime - (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public static int GetNowInt()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + serviceOffset;
	}

	public static DateTime GetNow()
	{
		return IntToDataTime(GetNowInt());
	}

	public static DateTime IntToDataTime(int time)
	{
		return DateTimeOffset.FromUnixTimeSeconds(time).LocalDateTime;
	}

	/// <summary>
	/// A time without a kind is read as local time.
	/// </summary>
	public static int DataTimeToInt(DateTime time)
	{
		return (int)new DateTimeOffset(time).ToUnixTimeSeconds();
	}

	public static TimeSpan IntToTimeSpan(int seconds)
	{
		return TimeSpan.FromSeconds(seconds);
	}

	/// <summary>
	/// Hours, minutes and seconds, two digits each, e.g. 3725 gives "01:02:05".
	/// </summary>
	public static string FormatTime(int sec)
	{
		return Function.FormatTime(sec);
	}

	/// <summary>
	/// Whether the time falls on today's date of the server clock.
	/// </summary>
	public static bool IsSameDay(int time)
	{
		return IsSameDay(time, GetNowInt());
	}

	public static bool IsSameDay(int time1, int time2)
	{
		return IsSameDay(IntToDataTime(time1), IntToDataTime(time2));
	}

	public static bool IsSameDay(DateTime time1, DateTime time2)
	{
		return time1.Date == time2.Date;
	}

	/// <summary>
	/// The daily result period of arena, boss and tower, in seconds of the day [start, end). The
	/// code does not say when it is, so settings.json gives it ("resultPeriod": [start, end]);
	/// without it there is none.
	/// </summary>
	public static int resultStart, resultEnd;

	/// <summary>
	/// True inside the result period, in which the arena, boss and tower screens refuse entry.
	/// </summary>
	public static bool GetIsResultDuring()
	{
		int second = (int)GetNow().TimeOfDay.TotalSeconds;
		return resultStart < resultEnd ? second >= resultStart && second < resultEnd
			: resultStart > resultEnd && (second >= resultStart || second < resultEnd);
	}

	/// <summary>
	/// Weekday number with Monday 1 to Sunday 7.
	/// </summary>
	public static int DayToInt(DayOfWeek day)
	{
		return day == DayOfWeek.Sunday ? 7 : (int)day;
	}

	/// <summary>
	/// The start of the hour after the given time.
	/// </summary>
	public static int GetNextHourInt(int time)
	{
		DateTime t = IntToDataTime(time);
		return DataTimeToInt(new DateTime(t.Year, t.Month, t.Day, t.Hour, 0, 0).AddHours(1));
	}

	/// <summary>
	/// The start of the first Friday after the given time.
	/// </summary>
	public static int GetNextFridayHourInt(int time)
	{
		DateTime day = IntToDataTime(time).Date;
		int days = ((int)DayOfWeek.Friday - (int)day.DayOfWeek + 7) % 7;
		return DataTimeToInt(day.AddDays(days == 0 ? 7 : days));
	}

	public static void SetTimeScale(float scale)
	{
		Time.timeScale = scale;
	}
}
