/*
 * Serializable data for one dungeon: the level added to the tile count, the starting piece, the
 * room and jump prefabs, and the events placed on rooms.
 */
using UnityEngine;

[System.Serializable]
public class DungeonDescription {

    [Header("Dungeon data")]
    public int                  Level;

    [Header("Pieces")]
    public DungeonPiece         StartingPiece;
    public DungeonPiece[]       PiecesPrefabs;
    public DungeonPiece[]       JumpPrefabs;

    public DungeonEvent[]       DungeonEvents;
}
