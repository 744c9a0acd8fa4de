/// <summary>
/// Crop stages in order; UIFarmManager indexes its action buttons by their int values.
/// </summary>
public enum CropStatus
{
    Dirt,
    Hole,
    Seeded,
    Sprout,
    Growing,
    Harvesteable,
    Dead
}
