/*
 * Checks the farm's crop, field, UI and location lookups on a FarmScene that the field initializer
 * builds fresh for each test. Crops are driven in three ways: by engine messages sent by name, by
 * setting Status and Water directly, and by the clock that MonoBehaviour.AdvanceTime simulates.
 * Results are read back through the sprite name, the shared inventory, the plant FarmManager has
 * selected, and the UI's buttons and debug text.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each on a newly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FarmTests
{
    readonly FarmScene farm = new FarmScene();

    /// <summary>
    /// Crop sprites are told apart by name, so each expected name is built from the status.
    /// </summary>
    string SpriteName()
    {
        return farm.Crop.GetComponent<SpriteRenderer>().sprite.name;
    }

    [Fact]
    public void CropShowsEachStatusDryOrWetAboveFifteenWaterSnappedToTheGrid()
    {
        // Start gives a new crop the seeded sprite and snaps it to (2, 4, 0).
        farm.Crop.gameObject.SendMessage("Start");
        Assert.Equal("seededSprite", SpriteName());
        Assert.Equal(new Vector3(2f, 4f, 0f), farm.Crop.transform.position);
        foreach (CropStatus status in Enum.GetValues<CropStatus>())
        {
            // 15 and 16 fall on either side of the wet threshold. Only water above 15 adds "Wet",
            // and a Hole never does, so Sprout with 16 expects "sproutSpriteWet".
            foreach (int water in new[] { 15, 16 })
            {
                farm.Crop.Water = water;
                farm.Crop.SetStatus((int)status);
                string wet = water > 15 && status != CropStatus.Hole ? "Wet" : "";
                Assert.Equal(status.ToString().ToLower() + "Sprite" + wet, SpriteName());
                // Statuses up to Seeded in the enum's order get an offset of 0.5 and later ones
                // get 0.14, so this check depends on the order of CropStatus.
                Assert.Equal(status <= CropStatus.Seeded ? 0.5f : 0.14f, farm.Crop.GetComponent<DynamicPerspectiveObject>().offset);
            }
        }
    }

    [Fact]
    public void HarvestPutsTheSpeciesInTheInventoryAndResetsThePlot()
    {
        farm.Crop.Status = CropStatus.Harvesteable;
        farm.Crop.Water = 20;
        farm.Crop.Wellness = 3;
        // Harvesting adds one Blanbala of category Harvest and resets status, water and wellness.
        // A second harvest raises the same Item's Amount to 2.
        farm.Crop.Harvest();
        Item item = farm.Status.InventoryController.Items.Single(i => i.Id == "Blanbala");
        Assert.Equal((ItemCategory.Harvest, 1), (item.Category, item.Amount));
        Assert.Equal((CropStatus.Dirt, 0, 0), (farm.Crop.Status, farm.Crop.Water, farm.Crop.Wellness));
        farm.Crop.Harvest();
        Assert.Equal(2, item.Amount);
    }

    /// <summary>
    /// Ten water advances a crop one stage and nine kills a sprout. A harvestable crop left
    /// standing dies even when watered, and Dirt stays Dirt. Each case ends with water at 0, so the
    /// crop needs watering again every day.
    /// </summary>
    [Theory]
    [InlineData(CropStatus.Seeded, 10, CropStatus.Sprout)]
    [InlineData(CropStatus.Sprout, 10, CropStatus.Growing)]
    [InlineData(CropStatus.Growing, 10, CropStatus.Harvesteable)]
    [InlineData(CropStatus.Sprout, 9, CropStatus.Dead)]
    [InlineData(CropStatus.Harvesteable, 20, CropStatus.Dead)]
    [InlineData(CropStatus.Dirt, 20, CropStatus.Dirt)]
    public void DailyCheckAdvancesWateredCropsAndKillsDryOrUnharvestedOnes(CropStatus from, int water, CropStatus to)
    {
        farm.Crop.Status = from;
        farm.Crop.Water = water;
        farm.Crop.DayCheck();
        Assert.Equal((to, 0), (farm.Crop.Status, farm.Crop.Water));
    }

    [Fact]
    public void CropsAgeOnceASecondFromTheDayTheyWereSeeded()
    {
        // Half a second after Start the crop is still Seeded, and a full second makes it a Sprout.
        // Once it is re-seeded through Dirt, the earlier ageing does not carry over.
        farm.Crop.gameObject.SendMessage("Start");
        MonoBehaviour.AdvanceTime(0.5f);
        Assert.Equal(CropStatus.Seeded, farm.Crop.Status);
        MonoBehaviour.AdvanceTime(0.5f);
        Assert.Equal(CropStatus.Sprout, farm.Crop.Status);
        farm.Crop.Status = CropStatus.Dirt;
        farm.Crop.Status = CropStatus.Seeded;
        MonoBehaviour.AdvanceTime(1f);
        Assert.Equal(CropStatus.Seeded, farm.Crop.Status);
    }

    [Fact]
    public void OnlyThePlayersMovementColliderSelectsTheCrop()
    {
        GameObject crop = farm.Crop.gameObject;
        Text debug = farm.DebugPanel.GetComponent<Text>();
        // A Player-tagged hit box on the movement collider's parent does not select the crop. Only
        // the movement collider itself selects it, and leaving with the hit box keeps the
        // selection.
        Collider2D hitBox = Scenes.Child<Collider2D>("HitBox", farm.MovementCollider.transform.parent);
        hitBox.tag = "Player";
        crop.SendMessage("OnTriggerEnter2D", hitBox);
        Assert.Null(FarmManager.Instance.PlantSelected);
        crop.SendMessage("OnTriggerEnter2D", farm.MovementCollider);
        // Selecting a seeded crop shows only SeededButton and writes the plant, state and water to
        // the debug panel. Deselecting hides every button and blanks the text.
        Assert.Equal(new[] { "SeededButton" }, farm.UI.ActionButtons.Where(b => b.activeSelf).Select(b => b.name));
        Assert.Same(crop, FarmManager.Instance.PlantSelected);
        Assert.Equal("Plant: Blanbala\nState: Seeded\nWater: 0", debug.text);
        crop.SendMessage("OnTriggerExit2D", hitBox);
        Assert.Same(crop, FarmManager.Instance.PlantSelected);
        crop.SendMessage("OnTriggerExit2D", farm.MovementCollider);
        Assert.DoesNotContain(farm.UI.ActionButtons, b => b.activeSelf);
        Assert.Null(FarmManager.Instance.PlantSelected);
        Assert.Equal("", debug.text);
    }

    [Fact]
    public void TheFieldEnlargesTheButtonsAndShowsTheWaterWhileThePlayerIsIn()
    {
        // While the movement collider is in the field, the buttons panel is scaled to 1.5 and the
        // water level is shown. Leaving restores scale 1 and hides it.
        farm.Field.gameObject.SendMessage("OnTriggerEnter2D", farm.MovementCollider);
        Assert.Equal((1.5f, true), (farm.UI.ActionButtonsPanel.localScale.x, farm.UI.WaterLevel.activeSelf));
        farm.Field.gameObject.SendMessage("OnTriggerExit2D", farm.MovementCollider);
        Assert.Equal((1f, false), (farm.UI.ActionButtonsPanel.localScale.x, farm.UI.WaterLevel.activeSelf));
    }

    [Fact]
    public void LocationsAreFoundByNameAndAnUnknownNameGivesNull()
    {
        // The three plots and both level-1 houses are looked up by name. "Barn" matches none of
        // them and gives null rather than throwing.
        foreach (string name in new[] { "PlotLocation0", "PlotLocation1", "PlotLocation2", "HouseLocationLvl1", "MonsterHouseLocationLvl1" })
        {
            Assert.Equal(name, farm.Locations.GetLocationByName(name).name);
        }
        Assert.Null(farm.Locations.GetLocationByName("Barn"));
    }
}
