/// <summary>
/// The four diagonal corners where a dungeon piece connects.
/// </summary>
public enum TileConnectionOrientation
{
    NorthEast,
    NorthWest,
    SouthWest,
    SouthEast
}
