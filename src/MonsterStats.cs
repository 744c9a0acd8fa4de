using UnityEngine;

[System.Serializable]
public class MonsterStats
{
    public GameCalendar EggIncubateLength;

    /// <summary>
    /// Reads the stats that an egg item's Contents holds as JSON.
    /// </summary>
    public static MonsterStats ParseToClass(string json)
    {
        return JsonUtility.FromJson<MonsterStats>(json);
    }
}
