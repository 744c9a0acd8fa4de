/// <summary>
/// Item kinds: harvested produce and monster eggs.
/// </summary>
public enum ItemCategory
{
    Harvest,
    Egg
}
