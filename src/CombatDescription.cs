/*
 * One combat's data: its allied monsters and a scene-changed flag.
 */
using System.Collections.Generic;

[System.Serializable]
public class CombatDescription
{
    public List<MonsterStats> Allies = new List<MonsterStats>();
    public bool SceneChanged;
}
