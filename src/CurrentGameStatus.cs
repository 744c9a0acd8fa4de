using System;
using UnityEngine;

/// <summary>
/// Holds the game's state across scenes.
/// </summary>
public class CurrentGameStatus : MonoBehaviour
{
    public static CurrentGameStatus Instance;

    public InventoryController InventoryController = new InventoryController();
    public GameStatus GameStatus = new GameStatus();
    public DungeonDescription DungeonDescriptionData;
    public CombatDescription CombatDescription;
    public string PreCombatLevelName;
    public string PreCombatSceneName;
    public bool LoadPosotionFromStatus;

    /// <summary>
    /// Now, from the system clock: crops age in real time.
    /// </summary>
    public GameCalendar CurrentTime
    {
        get
        {
            DateTime now = DateTime.Now;
            return new GameCalendar { Days = (int)(now.Ticks / TimeSpan.TicksPerDay), Hours = now.Hour, Minutes = now.Minute, Seconds = now.Second };
        }
    }

    void Awake()
    {
        Instance = this;
    }
}
