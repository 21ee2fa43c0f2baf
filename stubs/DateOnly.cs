// Stand-in for System.DateOnly and System.TimeOnly, which net48 lacks and no registry serves:
// only the members that Form/Rapor.cs calls. Compiled into SolteLor.
namespace System;

public readonly record struct DateOnly(DateTime Date)
{
    public static DateOnly FromDateTime(DateTime dateTime) => new(dateTime.Date);

    public DateTime ToDateTime(TimeOnly time) => new(Date.Ticks + time.Ticks);
}

public readonly record struct TimeOnly(long Ticks)
{
    public static TimeOnly MinValue => default;
}
