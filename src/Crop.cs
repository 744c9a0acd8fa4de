/*
 * Crop wraps a FarmPlant record and decides which sprite it shows and how its growth stage
 * changes. Every Status change redraws the sprite through UpdateSprite, which picks the dry or wet
 * image from the CropDescription and snaps the object to the grid. Growth advances in two ways:
 * the CheckAge coroutine polls game time every second, and DayCheck uses up the day's water to
 * move one stage forward or kill the crop. Player trigger contacts make this crop the
 * FarmManager's selected plant and set the farm buttons, and Harvest puts an item in the inventory
 * and turns the plot back into dirt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Crop : MonoBehaviour
{
    public CropDescription cropDescription;
    public FarmPlant Plant;

    /// <summary>
    /// These properties read and write Plant directly, so Plant must be assigned before Start runs,
    /// because UpdateSprite reads Status and Water through it.
    /// </summary>
    public int Water        { get { return Plant.Water; }   set { Plant.Water = value; } }
    public int Wellness     { get { return Plant.Wellness; }set { Plant.Wellness = value; } }
    public int Location     { get { return Plant.Location; } set { Plant.Location = value; } }

    /// <summary>
    /// Storing a status always redraws the sprite, and SetStatus, DayCheck, CheckAge and Harvest
    /// all go through this setter; changing Water alone does not redraw.
    /// </summary>
    public CropStatus Status { get { return Plant.Status; } set { Plant.Status = value;  UpdateSprite();  } }
    public PlantSpecies PlantSpecies {get { return Plant.PlantSpecies; } set { Plant.PlantSpecies=value; }
}
    // Use this for initialization
    public void InitValues()
    {
        // Only water and wellness are cleared; Status, Location and species stay as they are.
        Wellness = 0;
        Water = 0;
    }

    // Use this for initialization
    void Start()
    {
        // The sprite is drawn once here, and CheckAge then keeps running for as long as the
        // component's coroutines live.
        UpdateSprite();
        StartCoroutine(CheckAge());
    }

    public void SetStatus(int statusIndex)
    {
        // The int is cast with no range check; a value that matches no CropStatus branch leaves
        // the sprite unchanged and the offset at 0.14.
        Status = (CropStatus)statusIndex;
    }

    public void UpdateSprite()
    {
        // The offset is reset first; Dirt, Hole and Seeded raise it to 0.5, while Sprout, Growing,
        // Harvesteable and Dead keep 0.14.
        GetComponent<DynamicPerspectiveObject>().offset = 0.14f;

        // Water of 15 or less selects the dry sprite, and anything above goes to the wet branch;
        // for example, Water 15 shows dirtSprite and Water 16 shows dirtSpriteWet.
        if (Status == CropStatus.Dirt && Water <= 15)
        {
            GetComponent<DynamicPerspectiveObject>().offset = 0.5f;
            GetComponent<SpriteRenderer>().sprite = cropDescription.dirtSprite;
            GridSnapper.SnapTransform(transform);
        }
        else if (Status == CropStatus.Hole)
        {
            GetComponent<DynamicPerspectiveObject>().offset = 0.5f;
            GetComponent<SpriteRenderer>().sprite = cropDescription.holeSprite;
            GridSnapper.SnapTransform(transform);
        }
        else if (Status == CropStatus.Seeded && Water <= 15)
        {
            GetComponent<DynamicPerspectiveObject>().offset = 0.5f;
            GetComponent<SpriteRenderer>().sprite = cropDescription.seededSprite;
            GridSnapper.SnapTransform(transform);
        }
        else if (Status == CropStatus.Sprout && Water <= 15)
        {
            GetComponent<SpriteRenderer>().sprite = cropDescription.sproutSprite;
            GridSnapper.SnapTransform(transform);
        }
        else if (Status == CropStatus.Growing && Water <= 15)
        {
            GetComponent<SpriteRenderer>().sprite = cropDescription.growingSprite;
            GridSnapper.SnapTransform(transform);
        }
        else if (Status == CropStatus.Harvesteable && Water <= 15)
        {
            GetComponent<SpriteRenderer>().sprite = cropDescription.harvesteableSprite;
            GridSnapper.SnapTransform(transform);
        }
        else if (Status == CropStatus.Dead && Water <= 15)
        {
            GetComponent<SpriteRenderer>().sprite = cropDescription.deadSprite;
            GridSnapper.SnapTransform(transform);
        }
        else
        {
            // This branch is reached when Water is above 15 for any status except Hole.
            if (Status == CropStatus.Dirt)
            {
                GetComponent<DynamicPerspectiveObject>().offset = 0.5f;
                GetComponent<SpriteRenderer>().sprite = cropDescription.dirtSpriteWet;
                GridSnapper.SnapTransform(transform);
            }
            else if (Status == CropStatus.Seeded)
            {
                GetComponent<DynamicPerspectiveObject>().offset = 0.5f;
                GetComponent<SpriteRenderer>().sprite = cropDescription.seededSpriteWet;
                GridSnapper.SnapTransform(transform);
            }
            else if (Status == CropStatus.Sprout)
            {
                GetComponent<SpriteRenderer>().sprite = cropDescription.sproutSpriteWet;
                GridSnapper.SnapTransform(transform);
            }
            else if (Status == CropStatus.Growing)
            {
                GetComponent<SpriteRenderer>().sprite = cropDescription.growingSpriteWet;
                GridSnapper.SnapTransform(transform);
            }
            else if (Status == CropStatus.Harvesteable)
            {
                GetComponent<SpriteRenderer>().sprite = cropDescription.harvesteableSpriteWet;
                GridSnapper.SnapTransform(transform);
            }
            else if (Status == CropStatus.Dead)
            {
                GetComponent<SpriteRenderer>().sprite = cropDescription.deadSpriteWet;
                GridSnapper.SnapTransform(transform);
            }
        }
    }

    /// <summary>
    /// A species not listed leaves harvested null, and null is passed to AddItem.
    /// </summary>
    public void Harvest()
    {
        Item harvested = null;
        // Every listed species builds its Item from the same fixed arguments; only the name and
        // description strings change. Status is not checked here, so callers decide when
        // harvesting is allowed.
        switch (Plant.PlantSpecies)
        {
            case PlantSpecies.Blanbala:
                harvested = new Item( PlantSpecies.Blanbala.ToString(), "Blanbala", "A blanbala is a blanbala", ItemCategory.Harvest, 50f, 1, false);
                break;
            case PlantSpecies.Frznkrk:
                harvested = new Item(PlantSpecies.Frznkrk.ToString(), "Frznkrk", "A frznkrk is a frznkrk", ItemCategory.Harvest, 50f, 1, false);
                break;
            case PlantSpecies.Kartinya:
                harvested = new Item(PlantSpecies.Kartinya.ToString(), "Kartinya", "A kartinya is a kartinya", ItemCategory.Harvest, 50f, 1, false);
                break;
            case PlantSpecies.Ktitinner:
                harvested = new Item(PlantSpecies.Ktitinner.ToString(), "Ktitinner", "A ktitinner is a ktitinner", ItemCategory.Harvest, 50f, 1, false);
                break;
            case PlantSpecies.Mado:
                harvested = new Item(PlantSpecies.Mado.ToString(), "Mado", "A mado is a mado", ItemCategory.Harvest, 50f, 1, false);
                break;
            case PlantSpecies.Pleepo:
                harvested = new Item(PlantSpecies.Pleepo.ToString(), "Pleepo", "A pleepo is a pleepo", ItemCategory.Harvest, 50f, 1, false);
                break;
        }
        CurrentGameStatus.Instance.InventoryController.AddItem(1,harvested);
        Debug.Log("Harvesting");
        // The reset comes after AddItem, and setting Status to Dirt redraws the plot as dry dirt
        // because Water is now 0.
        InitValues();
        Status = CropStatus.Dirt;
    }

    public void DayCheck()
    {
        // The day's total is kept before Water is zeroed, so it decides the transition while the
        // next day starts dry; UpdateSprite therefore shows the dry sprite at once.
        int watered = Water;
        Water = 0;
        UpdateSprite();
        switch( Status)
        {
            case CropStatus.Seeded:
                // For example, with waterNeeded 10, a day total of 12 moves Seeded to Sprout and a
                // total of 9 kills it; each call moves at most one stage.
                if(watered >= cropDescription.waterNeeded)
                {
                    Status = CropStatus.Sprout;
                    Debug.Log(name + " advancing from Seeded to Sprouted");
                }
                else
                {
                    Status = CropStatus.Dead;
                    Debug.Log(name + " going from Seeded to Dead");
                    //Harvest was not successful
                }
                break;
            case CropStatus.Sprout:
                if(watered >= cropDescription.waterNeeded)
                {
                    Status = CropStatus.Growing;
                    Debug.Log(name + " advancing from Sprouted to Growing");
                }
                else
                {
                    Status = CropStatus.Dead;
                    Debug.Log(name + " going from Sprouted to Dead");
                    //Harvest was not successful
                }
                break;
            case CropStatus.Growing:
                if (watered >= cropDescription.waterNeeded)
                {
                    Status = CropStatus.Harvesteable;
                    Debug.Log(name + " advancing from Growing to Harvestable");
                }
                else
                {
                    Status = CropStatus.Dead;
                    Debug.Log(name + " going from Growing to Dead");
                    //Harvest was not successful
                }
                break;
            // A harvestable crop always dies at the next day check, so it must be harvested before
            // then; Dirt, Hole and Dead have no case and only lose their water.
            case CropStatus.Harvesteable:
                Debug.Log("didnt harvest: " + name);
                Status = CropStatus.Dead;
                Debug.Log(name + " going from Harvestable to Dead");
                //Harvest was not successful
                break;
        }

    }

    /// <summary>
    /// Each threshold is measured from DatePlanted, not from the previous stage. If
    /// seedToSproutTime is 2 and sproutToGrowingTime is 5, the crop sprouts once more than 2 has
    /// passed since planting and grows once more than 5 has passed, not 7. Water is not checked
    /// here.
    /// </summary>
    IEnumerator CheckAge()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // Only one stage can change per tick, so a crop already past several thresholds
            // advances one stage per second.
            switch (Status)
            {
                case CropStatus.Seeded:
                    if (CurrentGameStatus.Instance.CurrentTime > Plant.DatePlanted + cropDescription.seedToSproutTime)
                    {
                        Status = CropStatus.Sprout;
                        Debug.Log(name + " is aging");
                    }
                    break;
                case CropStatus.Sprout:
                    if (CurrentGameStatus.Instance.CurrentTime > Plant.DatePlanted + cropDescription.sproutToGrowingTime)
                    {
                        Status = CropStatus.Growing;
                        Debug.Log(name + " is aging");
                    }
                    break;
                case CropStatus.Growing:
                    if (CurrentGameStatus.Instance.CurrentTime > Plant.DatePlanted + cropDescription.growingToHarvesteableTime)
                    {
                        Status = CropStatus.Harvesteable;
                        Debug.Log(name + " is aging");
                    }
                    break;
                case CropStatus.Harvesteable:
                    if (CurrentGameStatus.Instance.CurrentTime > Plant.DatePlanted + cropDescription.harvesteableToDeadTime)
                    {
                        Status = CropStatus.Dead;
                        Debug.Log(name + " is aging");
                    }
                    break;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Both the tag and the collider name must match, so the player's other colliders do not
        // select the crop.
        if (other.tag == "Player" && other.name == "MovementCollider")
        {
            // The buttons are chosen from the Status at the moment of entry.
            FindObjectOfType<UIFarmManager>().ActivateButtomByStatus(Status);
            FarmManager.Instance.PlantSelected = gameObject;
            if (FarmDebug.Instance.DebugMode)
            {
                FarmDebug.Instance.Info(PrinteableInfo());
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player" && other.name == "MovementCollider")
        {
            FindObjectOfType<UIFarmManager>().ResetButtons();
            FarmManager.Instance.PlantSelected = null;
            if (FarmDebug.Instance.DebugMode)
            {
                FarmDebug.Instance.Info(string.Empty);
            }
        }
    }

    public string PrinteableInfo()
    {
        // cropDescription.name is the asset's object name, not a field of CropDescription.
        return "Plant: " + cropDescription.name + "\nState: " + Status + "\nWater: " + Water;
    }
}
