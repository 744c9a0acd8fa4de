using UnityEngine;

[System.Serializable]
public class FarmPlant
{
    public int Water;
    public int Wellness;
    public int Location;
    public PlantSpecies PlantSpecies;
    public GameCalendar DatePlanted;

    [SerializeField]
    CropStatus status;

    /// <summary>
    /// A plot that becomes Seeded is planted now: its stages are counted from DatePlanted.
    /// </summary>
    public CropStatus Status
    {
        get { return status; }
        set
        {
            if (value == CropStatus.Seeded && status != CropStatus.Seeded)
            {
                DatePlanted = CurrentGameStatus.Instance.CurrentTime;
            }
            status = value;
        }
    }
}
