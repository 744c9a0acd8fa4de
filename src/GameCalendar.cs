/// <summary>
/// Game time, used both as a date and as a length.
/// </summary>
[System.Serializable]
public struct GameCalendar
{
    public int Days;
    public int Hours;
    public int Minutes;
    public int Seconds;

    public long TotalSeconds
    {
        // Counts in long (24L) and accepts any field values, whether carried or not: Days -1 with
        // Hours 5 gives -19 hours, which is -68400 seconds.
        get { return ((Days * 24L + Hours) * 60 + Minutes) * 60 + Seconds; }
    }

    public static GameCalendar operator +(GameCalendar a, GameCalendar b)
    {
        // Adds field by field with no carry, so Hours can pass 23; compare such sums only through
        // TotalSeconds.
        return new GameCalendar { Days = a.Days + b.Days, Hours = a.Hours + b.Hours, Minutes = a.Minutes + b.Minutes, Seconds = a.Seconds + b.Seconds };
    }

    public static bool operator >(GameCalendar a, GameCalendar b)
    {
        return a.TotalSeconds > b.TotalSeconds;
    }

    public static bool operator <(GameCalendar a, GameCalendar b)
    {
        return a.TotalSeconds < b.TotalSeconds;
    }
}
