/*
 * Builds the farm and dungeon scenes in code. Each constructor first unloads the current scene. It
 * then creates the singletons, whose Awake sets Instance, before anything that reads them, and
 * then wires objects, inspector values and placeholder assets. Scenes.Child makes every nested
 * object. DungeonScene.Piece builds a piece whose exits and collision detector are sized from one
 * reach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the scenes' objects, components, inspector values, prefabs and blank
/// placeholder sprites, built in code where the engine would load them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Creates a named child, keeping its world position, and returns its T. For Transform this is
    /// the object's own Transform, found by GetComponent, since every GameObject already has one.
    /// Any other type is added, which runs its Awake.
    /// </summary>
    public static T Child<T>(string name, Transform parent) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }
}

public class FarmScene
{
    /// <summary>
    /// Handles to the objects the scenario drives; the next LoadScene destroys all of them.
    /// </summary>
    public CurrentGameStatus Status;
    public UIFarmManager UI;
    public FarmDebug DebugPanel;
    public Collider2D MovementCollider;
    public FarmField Field;
    public Crop Crop;
    public FarmLocations Locations;
    public Item Egg;
    public EggButton EggButton;
    public MonsterIncubator Incubator;
    public Draggable Draggable;
    public FadeOut FadeOut;

    public FarmScene()
    {
        // Destroys every object from an earlier scene first, so lookups such as FindObjectOfType
        // and GameObject.Find only see this farm.
        SceneManager.LoadScene("Farm");
        // Created before the crop because FarmPlant's Status setter reads
        // CurrentGameStatus.Instance, which this Awake sets.
        Status = new GameObject("CurrentGameStatus").AddComponent<CurrentGameStatus>();
        new GameObject("FarmManager").AddComponent<FarmManager>();
        DebugPanel = new GameObject("FarmDebug").AddComponent<FarmDebug>();
        DebugPanel.gameObject.AddComponent<Text>();
        DebugPanel.DebugMode = true;

        UI = new GameObject("UIFarmManager").AddComponent<UIFarmManager>();
        UI.ActionButtonsPanel = Scenes.Child<Transform>("ActionButtons", UI.transform);
        // One button per CropStatus name in enum order, DirtButton at index 0 through DeadButton
        // at 6, matching ActivateButtomByStatus's (int)status indexing.
        UI.ActionButtons = Enum.GetNames(typeof(CropStatus)).Select(s => Scenes.Child<Transform>(s + "Button", UI.ActionButtonsPanel).gameObject).ToArray();
        UI.WaterLevel = Scenes.Child<Transform>("WaterLevel", UI.transform).gameObject;
        UI.ResetButtons();
        UI.HideWaterLevel();

        GameObject player = new GameObject("Player");
        player.tag = "Player";
        MovementCollider = Scenes.Child<Collider2D>("MovementCollider", player.transform);
        MovementCollider.tag = "Player";

        CropDescription description = ScriptableObject.CreateInstance<CropDescription>();
        description.name = "Blanbala";
        // Gives each Sprite field of the description a blank sprite named after that field, so the
        // crop's shown sprite logs as the field's name.
        foreach (FieldInfo field in typeof(CropDescription).GetFields().Where(f => f.FieldType == typeof(Sprite)))
        {
            field.SetValue(description, new Sprite { name = field.Name });
        }
        description.waterNeeded = 10;
        description.seedToSproutTime = new GameCalendar { Hours = 1 };
        description.sproutToGrowingTime = new GameCalendar { Hours = 2 };
        description.growingToHarvesteableTime = new GameCalendar { Hours = 3 };
        description.harvesteableToDeadTime = new GameCalendar { Days = 3 };

        // A plot seeded a day ago, as the saved farm holds it.
        Field = new GameObject("FarmField").AddComponent<FarmField>();
        Crop = Scenes.Child<Crop>("Crop", Field.transform);
        Crop.gameObject.AddComponent<SpriteRenderer>();
        Crop.gameObject.AddComponent<DynamicPerspectiveObject>();
        Crop.transform.position = new Vector3(2.3f, 3.6f, 0f);
        Crop.cropDescription = description;
        // The initializer moves Status from the default Dirt to Seeded, so the setter stamps
        // DatePlanted with now; the next line then overwrites it.
        Crop.Plant = new FarmPlant { PlantSpecies = PlantSpecies.Blanbala, Status = CropStatus.Seeded };
        // The + operator adds field by field, so Days -1 gives the same clock time a day earlier,
        // 86400 fewer TotalSeconds.
        Crop.Plant.DatePlanted = Status.CurrentTime + new GameCalendar { Days = -1 };

        Locations = new GameObject("FarmLocations").AddComponent<FarmLocations>();
        foreach (string anchor in new[] { "PlotLocation0", "PlotLocation1", "PlotLocation2", "HouseLocationLvl1", "MonsterHouseLocationLvl1" })
        {
            // The anchors are private fields set by reflection. GetField gives null for a name
            // that does not match, and SetValue on that null throws.
            typeof(FarmLocations).GetField(anchor, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Locations, Scenes.Child<Transform>(anchor, Locations.transform));
        }

        Egg = new Item("BlueEgg", "Blue egg", "A blue monster egg", ItemCategory.Egg, 100f, 1, false);
        // JSON in the shape of MonsterStats: an EggIncubateLength of 6 hours.
        Egg.Contents = "{\"EggIncubateLength\":{\"Hours\":6}}";
        // No BlueEgg is held yet, so AddItem takes this Item in and sets its Amount to 2,
        // replacing the constructor's 1.
        Status.InventoryController.AddItem(2, Egg);
        Incubator = new GameObject("MonsterIncubator").AddComponent<MonsterIncubator>();
        Incubator.EggSprite = Scenes.Child<SpriteRenderer>("Egg", Incubator.transform);
        Incubator.EggSprite.enabled = false;

        Transform canvas = new GameObject("Canvas").transform;
        IncubatorWindow window = Scenes.Child<IncubatorWindow>("IncubatorWindow", canvas);
        EggButton = Scenes.Child<EggButton>("EggButton", window.transform);
        EggButton.window = window;
        EggButton.Egg = Egg;

        Transform inventory = Scenes.Child<Transform>("Inventory", canvas);
        // Inventory sits at (100, 50) with Slot, Item, Slot as children, so the item is sibling 1
        // at world (164, 50, 0).
        inventory.position = new Vector3(100f, 50f, 0f);
        Scenes.Child<Transform>("Slot", inventory);
        Draggable = Scenes.Child<Draggable>("Item", inventory);
        Draggable.transform.localPosition = new Vector3(64f, 0f, 0f);
        Draggable.gameObject.AddComponent<CanvasGroup>();
        LayoutElement size = Draggable.gameObject.AddComponent<LayoutElement>();
        size.preferredWidth = 64f;
        size.preferredHeight = 64f;
        size.flexibleWidth = 1f;
        Scenes.Child<Transform>("Slot", inventory);

        // FadeOut sits on Text under Notice, and the scenario waits for Notice itself to be
        // destroyed.
        FadeOut = Scenes.Child<FadeOut>("Text", Scenes.Child<Transform>("Notice", canvas));
        FadeOut.gameObject.AddComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
    }
}

public class DungeonScene
{
    public CurrentGameStatus Status;
    public PlayerController Player;
    public MainCameraActions MainCamera;
    public MapGenerator Generator;

    public DungeonScene(int level)
    {
        // Destroys the farm's objects before the dungeon is built.
        SceneManager.LoadScene("Dungeon");
        Status = new GameObject("CurrentGameStatus").AddComponent<CurrentGameStatus>();
        Status.GameStatus.LevelName = "Dungeon " + level;
        Status.GameStatus.SceneName = "Dungeon";
        Status.GameStatus.Companions.Add(new MonsterStats());

        Player = new GameObject("Player").AddComponent<PlayerController>();
        Player.gameObject.AddComponent<SpriteRenderer>();
        // The player starts moving right at 1 unit per second; PlayerController.Stop zeroes this.
        Player.gameObject.AddComponent<Rigidbody2D>().velocity = new Vector2(1f, 0f);
        MainCamera = new GameObject("Main Camera").AddComponent<MainCameraActions>();
        // MoveCamera keeps this z of -10 and copies only the target's x and y.
        MainCamera.transform.position = new Vector3(0f, 0f, -10f);

        // The event prefab, its trigger calling its own StartCombat, and its combat manager prefab.
        GameObject manager = new GameObject("CombatManager");
        // One ally anchor, Anchor (0), at local (-2, 0, 0) under Ally Anchors.
        Scenes.Child<Transform>("Anchor (0)", Scenes.Child<Transform>("Ally Anchors", manager.transform)).localPosition = new Vector3(-2f, 0f, 0f);
        DungeonEvent combat = new GameObject("Combat").AddComponent<DungeonEvent>();
        combat.gameObject.AddComponent<SpriteRenderer>();
        combat.CombatManager = manager;
        combat.CombatDescription = new CombatDescription();
        combat.EventTrigger = new DungeonEventTrigger();
        combat.EventTrigger.AddListener(combat.StartCombat);

        TileConnectionOrientation[] all = (TileConnectionOrientation[])Enum.GetValues(typeof(TileConnectionOrientation));
        // The Village and Room pieces open on all four corners with reach 1. Each jump opens on
        // one opposite pair with reach 0.5, either NorthEast and SouthWest or NorthWest and
        // SouthEast.
        Status.DungeonDescriptionData = new DungeonDescription
        {
            Level = level,
            StartingPiece = Piece("Village", 1f, all),
            PiecesPrefabs = new[] { Piece("Room", 1f, all) },
            JumpPrefabs = new[]
            {
                Piece("JumpNorthEast", 0.5f, TileConnectionOrientation.NorthEast, TileConnectionOrientation.SouthWest),
                Piece("JumpNorthWest", 0.5f, TileConnectionOrientation.NorthWest, TileConnectionOrientation.SouthEast)
            },
            DungeonEvents = new[] { combat }
        };
        Generator = new GameObject("MapGenerator").AddComponent<MapGenerator>();
        Generator.DungeonPieces = new List<DungeonPiece>();
    }

    /// <summary>
    /// A piece prefab: its exits at its corners, reach from its middle, over a detector of its size.
    /// </summary>
    public static DungeonPiece Piece(string name, float reach, params TileConnectionOrientation[] exits)
    {
        DungeonPiece piece = new GameObject(name).AddComponent<DungeonPiece>();
        piece.TileConnections = exits.Select(exit =>
        {
            TileConnection connection = Scenes.Child<TileConnection>(exit.ToString(), piece.transform);
            connection.Parent = piece;
            connection.Orientation = exit;
            // The corner follows from the orientation: NorthEast gives (+reach, +reach) and
            // SouthWest (-reach, -reach). With reach 0.5, NorthWest sits at (-0.5, 0.5, 0).
            bool east = exit == TileConnectionOrientation.NorthEast || exit == TileConnectionOrientation.SouthEast;
            bool north = exit == TileConnectionOrientation.NorthEast || exit == TileConnectionOrientation.NorthWest;
            connection.transform.localPosition = new Vector3(east ? reach : -reach, north ? reach : -reach, 0f);
            return connection;
        }).ToArray();
        piece.TileCollisionDetector = Scenes.Child<SpriteRenderer>("TileCollisionDetector", piece.transform);
        // The square is 2 × reach on a side, so the detector's bounds, centered on its position,
        // end exactly at the exit corners; reach 1 spans -1 to 1.
        piece.TileCollisionDetector.sprite = new Sprite { size = new Vector2(2f * reach, 2f * reach) };
        return piece;
    }
}

/// <summary>
/// A dictionary asset: crop prices by species name.
/// </summary>
public class CropPrices : StaticDictionary<float>
{
    /// <summary>
    /// Prices are read by species name: Blanbala 50, Mado 80, and the other species have no field.
    /// </summary>
    public float Blanbala = 50f;
    public float Mado = 80f;
}
