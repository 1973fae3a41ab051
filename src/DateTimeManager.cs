using System;

/// <summary>
/// 日付の取得、変換を行う
/// </summary>
public class DateTimeManager : SingletonMonoBehaviour<DateTimeManager> {
    public enum TimeComparisonList {
        Future,
        Even,
        Past
    }

    /// <summary>
    /// 現在の時間日付と比較して、現在の時間や過去、未来などを返す
    /// </summary>
    /// <param name="y">西暦</param>
    /// <param name="m">月</param>
    /// <param name="d">日付</param>
    /// <param name="hour">時</param>
    /// <param name="min">分</param>
    /// <param name="sec">秒</param>
    /// <returns></returns>
    public TimeComparisonList DateComparison(int y, int m, int d, int hour = 0, int min = 0, int sec = 0) {
        // Compares against local time at the moment of the call. Even requires exact tick equality
        // with Now, while target has whole seconds, so it is rarely returned.
        TimeComparisonList timeComp = TimeComparisonList.Even;

        System.DateTime nowTime = System.DateTime.Now;
        // Out-of-range parts, such as month 13 or day 31 in a 30-day month, make the DateTime
        // constructor throw ArgumentOutOfRangeException.
        System.DateTime target = new System.DateTime(y, m, d, hour, min, sec);

        if (target < nowTime) {
            timeComp = TimeComparisonList.Past;
        }

        if (target == nowTime) {
            timeComp = TimeComparisonList.Even;
        }

        if (target > nowTime) {
            timeComp = TimeComparisonList.Future;
        }

        return timeComp;
    }

    /// <summary>
    /// １週間以内の日付を取得する
    /// </summary>
    /// <param name="week"></param>
    /// <param name="hour"></param>
    /// <param name="min"></param>
    /// <param name="sec"></param>
    /// <returns></returns>
    public System.DateTime getNextWeekDate(System.DayOfWeek week, int hour, int min, int sec = 0) {
        System.DateTime dt;
        System.DateTime nowTime = System.DateTime.Now;
        // Starts from today at the given time. Asking for Monday 10:00 on a Monday at 09:00
        // returns today. At 11:00 it returns next Monday.
        dt = new System.DateTime(nowTime.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, hour, min, sec);
 
        for (int i = 0; i < 7; i++) {
            if (DateComparison(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second) == TimeComparisonList.Future && dt.DayOfWeek == week)
                break;
            // After seven misses dt is today plus 7 days, which always has the requested weekday.
            // That is how the same-weekday-next-week case is returned.
            dt = dt.AddDays(1);
        }

        return dt;
    }

    /// <summary>
    /// 時間日付を追加する
    /// </summary>
    /// <param name="d"></param>
    /// <param name="h"></param>
    /// <param name="m"></param>
    /// <param name="s"></param>
    /// <returns></returns>
    public System.DateTime AddHourMinSec(System.DateTime d, int h, int m, int s) {
        // Negative arguments move the time backwards.
        System.DateTime dt = d.AddHours(h);
        dt = dt.AddMinutes(m);
        dt = dt.AddSeconds(s);
        return dt;
    }

    /// <summary>
    /// 指定した曜日かどうか確認する
    /// </summary>
    /// <param name="date">曜日の番号</param>
    /// <param name="d"></param>
    /// <returns></returns>
    public bool CheckDate(int date, System.DateTime d) {
        bool check = false;
        // date uses DayOfWeek numbering (Sunday 0 to Saturday 6), not the Monday-based id from
        // GetDayOfWeekID.
        if ((int)d.DayOfWeek == date) {
            check = true;
        }

        return check;
    }

    /// <summary>
    /// 次の日のDateTimeを返す。
    /// </summary>
    /// <param name="d">基準のDateTime</param>
    /// <returns>1日後のDateTime</returns>
    public System.DateTime GetNextDay(System.DateTime d) {
        return  d.AddDays(1);
    }

    /// <summary>
    /// 曜日を日本語変換する
    /// </summary>
    /// <param name="d"></param>
    /// <returns></returns>
    public string ConvertDate(DateTime d, string afterPrefix = "") {
        string name = string.Empty;

        // All seven DayOfWeek values are covered, so name is never empty. afterPrefix follows the
        // weekday, e.g. "月" + "曜日" gives "月曜日".
        switch (d.DayOfWeek) {
            case DayOfWeek.Sunday:
                name = "日";
                break;

            case DayOfWeek.Monday:
                name = "月";
                break;

            case DayOfWeek.Tuesday:
                name = "火";
                break;

            case DayOfWeek.Wednesday:
                name = "水";
                break;

            case DayOfWeek.Thursday:
                name = "木";
                break;

            case DayOfWeek.Friday:
                name = "金";
                break;

            case DayOfWeek.Saturday:
                name = "土";
                break;
        }

        return name + afterPrefix;
    }

    /// <summary>
    /// Reads a time saved by TimeToBinary. The save's initial "0" (or any unreadable text) gives
    /// DateTime(0), far in the past.
    /// </summary>
    public DateTime BinaryToTime(string binary) {
        long value;
        if (!long.TryParse(binary, out value)) {
            value = 0;
        }
        return DateTime.FromBinary(value);
    }

    /// <summary>
    /// Time as saved in SaveData strings: DateTime.ToBinary, which keeps the local/UTC kind.
    /// </summary>
    public string TimeToBinary(DateTime d) {
        return d.ToBinary().ToString();
    }

    /// <summary>
    /// 月の日付の日にちの数を返す
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public int DaysInMonth(System.DateTime dt) {
        return System.DateTime.DaysInMonth(dt.Year, dt.Month);
    }

    /// <summary>
    /// 月の初めを返す
    /// </summary>
    public DateTime BeginOfMonth(DateTime dt)
    {
        // Subtracts Day - 1 days and keeps the time of day: the 15th at 14:30 becomes the 1st at
        // 14:30.
        return dt.AddDays((dt.Day - 1) * -1);
    }

    /// <summary>
    /// 月末を返す
    /// </summary>
    public DateTime EndOfMonth(DateTime dt)
    {
        // Unlike BeginOfMonth, this drops the time of day and returns midnight of the last day.
        return new DateTime(dt.Year, dt.Month, DaysInMonth(dt));
    }

    /// <summary>
    /// 月曜始まりの曜日の一覧を返す
    /// </summary>
    /// <returns></returns>
    public DayOfWeek[] GetDayOfWeekList() {
        // Monday comes first. An index in this array is the id GetDayOfWeekID returns.
        DayOfWeek[] getDateList = new DayOfWeek[7];
        getDateList[0] = DayOfWeek.Monday;
        getDateList[1] = DayOfWeek.Tuesday;
        getDateList[2] = DayOfWeek.Wednesday;
        getDateList[3] = DayOfWeek.Thursday;
        getDateList[4] = DayOfWeek.Friday;
        getDateList[5] = DayOfWeek.Saturday;
        getDateList[6] = DayOfWeek.Sunday;
        return getDateList;
    }

    /// <summary>
    /// 月曜を０とした曜日の番号を返す
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public int GetDayOfWeekID(DayOfWeek day) {
        DayOfWeek[] list = GetDayOfWeekList();

        // Stays -1 only for an int cast to DayOfWeek outside the seven defined days.
        int id = -1;
        for (int i = 0; i < list.Length; i++) {
            if (day == list[i]) {
                id = i;
                break;
            }
        }

        return id;
    }
}
