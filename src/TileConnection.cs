/*
 * Marks one exit of a dungeon piece; Free stays true until PlaceRelativeTo pairs it.
 */
using UnityEngine;

public class TileConnection : MonoBehaviour
{
    public DungeonPiece Parent;
    public TileConnectionOrientation Orientation;
    public bool Free = true;
}
