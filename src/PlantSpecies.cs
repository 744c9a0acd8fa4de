/// <summary>
/// Crop species; CropPrices has fields named for Blanbala and Mado.
/// </summary>
public enum PlantSpecies
{
    Blanbala,
    Frznkrk,
    Kartinya,
    Ktitinner,
    Mado,
    Pleepo
}
