/*
 * Weekly opening window for an instance. The window is read from startTime and endTime strings
 * shaped as "day hour:…", which give day-of-week numbers and hours. InitData calls SetInfo, so the
 * four fields are filled when the data is set up, and IsOpen and GetEndTimeInt depend on that
 * having run. IsOpen compares the current weekday and hour against the window. GetEndTimeInt works
 * out the next end moment as an integer time, using TimeUtil's weekday and date conversions.
 */
using System;

public partial class InstTimeInfoData : InstTimeInfoDataBase
{
    public int startDay;
    public int endDay;
    public int startTimeHour;
    public int endTimeHour;
    /// <summary>
    /// Only IsOpen writes this field.
    /// </summary>
    private int nowHour;

    public InstTimeInfoData()
    {

    }

    /// <summary>
    /// The text before the first space must parse as an int; for example "3 20:00" gives startDay 3
    /// and, through SetstartTimeHour, startTimeHour 20.
    /// </summary>
    void SetstartDay()
    {
        startDay = int.Parse(startTime.Split(' ')[0]);
    }

    void SetendDay()
    {
        endDay = int.Parse(endTime.Split(' ')[0]);
    }

    void SetstartTimeHour()
    {
        startTimeHour = int.Parse(startTime.Split(' ')[1].Split(':')[0]);
    }

    void SetendTimeHour()
    {
        endTimeHour = int.Parse(endTime.Split(' ')[1].Split(':')[0]);
    }

    public void SetInfo()
    {
        SetstartDay();
        SetendDay();
        SetstartTimeHour();
        SetendTimeHour();
    }

    protected override void InitData()
    {
        SetInfo();
    }

    /// <summary>
    /// Starts from midnight today. If today is endDay, it returns today's end hour even when that
    /// hour has passed. Example: weekday 2, endDay 5, endTimeHour 22 gives midnight + 1 day +
    /// 86400*(5-2-1) + 22h, which is day 5 at 22:00. With weekday 6 and endDay 2 the gap is
    /// 86400*(7-4-1), two days after tomorrow, so the week wraps to day 2.
    /// </summary>
    public int GetEndTimeInt()
    {
        int curDay;
        int nextDay, intervalDay = 0;
        
        int weekDay = TimeUtil.DayToInt(TimeUtil.GetNow().DayOfWeek);
        DateTime dt = TimeUtil.GetNow();
        curDay = TimeUtil.DataTimeToInt(new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0));       
        if (IsEndDaySameDay())
        {
            return curDay + 3600 * endTimeHour;
        } 
        nextDay = curDay + 86400;

        if (weekDay < endDay)
            intervalDay = 86400 * (endDay - weekDay - 1);
        else if (weekDay > endDay)
            intervalDay = 86400 * (7 - (weekDay - endDay) -1);
        return nextDay + 3600 * endTimeHour + intervalDay;
    }

    public bool IsEndDaySameDay()
    {
        if (TimeUtil.DayToInt(TimeUtil.GetNow().DayOfWeek) == endDay)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// When startDay is greater than endDay, the window wraps across the end of the week. When the
    /// two are equal, the window is open from startTimeHour until endTimeHour of that day.
    /// </summary>
    public bool IsOpen()
    {
        nowHour = TimeUtil.GetNow().Hour;
        int week = TimeUtil.DayToInt(TimeUtil.GetNow().DayOfWeek);
        // On the start day the window opens at startTimeHour; when start and end day are the same,
        // it must also be before endTimeHour.
        if (week == startDay && nowHour >= startTimeHour && (startDay != endDay || nowHour < endTimeHour)) {
            return true;
        }
        // On a distinct end day the window is open only before endTimeHour.
        if (week == endDay && nowHour < endTimeHour && startDay != endDay) {
            return true;
        }
        // Days strictly between start and end are open all day.
        if (startDay < endDay && week > startDay && week < endDay) {
            return true;
        }
        // The window wraps across the week: with start 5 and end 2, weekdays 6 and 1 count as open
        // all day.
        if (startDay > endDay && (week > startDay || week < endDay)) {
            return true;
        }
        return false;
    }
}
