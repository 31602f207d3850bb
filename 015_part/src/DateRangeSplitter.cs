public partial class DateRangeSplitter {
    /// <summary>
    /// begin-of: moves dt back to the start of the unit named by the time type. with-year,
    /// with-month and with-week first move the date, then clear the time of day like with-day;
    /// the finer types clear every field below their own unit. An optional zone id (a system time
    /// zone name) turns dt into that zone's time first. Any other type leaves dt as it is.
    /// </summary>
    public object invokeTyped(object d, object start, clojure.lang.ISeq rest) {
        object zoneId = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke((object)rest);
        object dt = zoneId != null ? (object)System.TimeZoneInfo.ConvertTimeBySystemTimeZoneId((System.DateTime)start, (string)zoneId) : start;
        StartOfWeekFunction startOfWeek = new StartOfWeekFunction();
        startOfWeek.DayOfWeekMap = (clojure.lang.IObj)(object)new DayOfWeekIndex();
        object isYear = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(d, (object)YearKeyword);
        object isMonth = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(d, (object)MonthKeyword);
        object isWeek = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(d, (object)WeekKeyword);
        object dateStep = (isYear is bool ? (bool)isYear : isYear != null) ? (object)new StartOfYearFunction() : (isMonth is bool ? (bool)isMonth : isMonth != null) ? (object)new StartOfMonthFunction() : (isWeek is bool ? (bool)isWeek : isWeek != null) ? (object)startOfWeek : null;
        object timeType = dateStep != null ? (object)DayKeyword : d;
        object dayStart = dateStep != null ? ((clojure.lang.IFn)dateStep).invoke(dt) : dt;
        // Listed from the finest unit up; reversed, the steps from the time type down are kept.
        object steps = clojure.lang.RT.vector(clojure.lang.RT.vector(SecondKeyword, new TruncateToMillisecondFunction()), clojure.lang.RT.vector(MinuteKeyword, new TruncateToSecondFunction()), clojure.lang.RT.vector(HourKeyword, new TruncateToMinuteFunction()), clojure.lang.RT.vector(DayKeyword, new TruncateToHourFunction()));
        HeadNotEqualPredicate notType = new HeadNotEqualPredicate();
        notType.Expected = timeType;
        object chain = ((clojure.lang.IFn)DropWhileVar.getRawRoot()).invoke(notType, ((clojure.lang.IFn)ReverseVar.getRawRoot()).invoke(steps));
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(new ApplyStoredFunction(), dayStart, chain);
    }
}
