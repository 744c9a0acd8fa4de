/*
 * Game save data: companion monsters, level and scene names, player location and farm state.
 */
using System.Collections.Generic;

[System.Serializable]
public class GameStatus
{
    public List<MonsterStats> Companions = new List<MonsterStats>();
    public string LevelName;
    public string SceneName;
    public SerializableVector3 PlayerLocation;
    public FarmStatus FarmStatus = new FarmStatus();
}
