/// <summary>
/// One incubating egg, held in FarmStatus.Eggs: its monster stats and a GameCalendar time.
/// </summary>
[System.Serializable]
public class EggBeingIncubated
{
    public MonsterStats monster;
    public GameCalendar Time;
}
