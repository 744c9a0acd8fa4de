/*
 * Runs one scripted pass through the farm and then the dungeon, logging the state after each step.
 * Steps deliver engine messages with SendMessage, call button and event-system handlers directly,
 * and move the coroutine clock with MonoBehaviour.AdvanceTime. They share the farm objects and the
 * static Instance singletons. Building DungeonScene unloads every farm object, so all farm steps
 * must come first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The start. The engine is not here: this does its part, building each scene, sending the engine's
// messages and making the calls that buttons and the event system would make, and prints what the
// game does. Each job of the game runs once.
Random.InitState(7);
FarmScene farm = new FarmScene();
Crop crop = farm.Crop;
GameObject cropObject = crop.gameObject;

// AddComponent runs only Awake, so Start is delivered by hand before the crop's state is first
// read.
cropObject.SendMessage("Start");
Debug.Log("[crop display] " + crop.Status + ": " + cropObject.GetComponent<SpriteRenderer>().sprite.name + ", offset " + cropObject.GetComponent<DynamicPerspectiveObject>().offset + ", at " + crop.transform.position);
crop.Water = 20;
crop.SetStatus((int)CropStatus.Seeded);
Debug.Log("[crop display] watered: " + cropObject.GetComponent<SpriteRenderer>().sprite.name);

crop.DayCheck();
Debug.Log("[daily check] " + crop.Status + ", water " + crop.Water);

// Each call adds one second to the coroutine clock and resumes each due routine once. A routine
// that waits again after resuming can only continue in a later call.
MonoBehaviour.AdvanceTime(1f);
MonoBehaviour.AdvanceTime(1f);
Debug.Log("[real-time aging] planted a day ago, two seconds on: " + crop.Status);

cropObject.SendMessage("OnTriggerEnter2D", farm.MovementCollider);
Debug.Log("[crop selection] buttons on: " + string.Join(", ", farm.UI.ActionButtons.Where(b => b.activeSelf).Select(b => b.name)) + "; selected: " + FarmManager.Instance.PlantSelected.name + "; debug: " + farm.DebugPanel.GetComponent<Text>().text.Replace("\n", " | "));
cropObject.SendMessage("OnTriggerExit2D", farm.MovementCollider);
Debug.Log("[crop selection] after exit, buttons on: " + farm.UI.ActionButtons.Count(b => b.activeSelf) + ", selected: " + (FarmManager.Instance.PlantSelected == null ? "none" : "yes"));

crop.Harvest();
// Last is the harvested item only if its id was not yet held: AddItem raises an existing entry's
// amount in place rather than appending.
Item harvested = farm.Status.InventoryController.Items.Last();
Debug.Log("[harvest] " + harvested.Name + " x" + harvested.Amount + "; plot " + crop.Status + ", water " + crop.Water + ", wellness " + crop.Wellness);

farm.Field.gameObject.SendMessage("OnTriggerEnter2D", farm.MovementCollider);
Debug.Log("[farm field] entered: buttons scale " + farm.UI.ActionButtonsPanel.localScale.x + ", water level shown " + farm.UI.WaterLevel.activeSelf);
farm.Field.gameObject.SendMessage("OnTriggerExit2D", farm.MovementCollider);
Debug.Log("[farm field] left: buttons scale " + farm.UI.ActionButtonsPanel.localScale.x + ", water level shown " + farm.UI.WaterLevel.activeSelf);

Debug.Log("[plot locations] PlotLocation1: " + farm.Locations.GetLocationByName("PlotLocation1").name + "; Barn: " + (farm.Locations.GetLocationByName("Barn") == null ? "null" : "found"));

farm.EggButton.Interact();
EggBeingIncubated egg = farm.Status.GameStatus.FarmStatus.Eggs[0];
// FarmScene's AddItem gave the egg item an amount of 2, and its Contents asks for 6 hours of
// incubation.
Debug.Log("[egg incubation] eggs left " + farm.Egg.Amount + ", incubating for " + egg.Time.Hours + " h, window open " + farm.EggButton.window.gameObject.activeSelf + ", incubator shows egg " + farm.Incubator.EggSprite.enabled);

Transform item = farm.Draggable.transform;
// The drop is compared with the start set up in FarmScene: child 1 of Inventory at world (164, 50,
// 0).
farm.Draggable.OnBeginDrag(new PointerEventData());
farm.Draggable.OnDrag(new PointerEventData { position = new Vector2(300f, 200f) });
Debug.Log("[drag in a layout] dragging under " + item.parent.name + " at " + item.position);
farm.Draggable.OnEndDrag(new PointerEventData());
Debug.Log("[drag in a layout] dropped: back in " + item.parent.name + " slot " + item.GetSiblingIndex() + " at " + item.position);

GameObject notice = farm.FadeOut.transform.parent.gameObject;
farm.FadeOut.gameObject.SendMessage("Start");
int steps = 0;
// The overloaded != treats a destroyed GameObject as null, so the loop ends once Notice is
// destroyed; steps counts the FixedUpdate messages until then.
while (notice != null)
{
    farm.FadeOut.gameObject.SendMessage("FixedUpdate");
    steps++;
}
Debug.Log("[fading text] notice gone after " + steps + " steps");

CropPrices prices = ScriptableObject.CreateInstance<CropPrices>();
prices.DefaultValue = 10f;
Debug.Log("[static dictionary] Mado " + prices.Get("Mado") + ", Pleepo " + prices.Get("Pleepo"));

// LoadScene destroys every object built so far, so the farm references above compare equal to null
// from here on.
DungeonScene dungeon = new DungeonScene(1);
MapGenerator generator = dungeon.Generator;
generator.gameObject.SendMessage("Start");
Debug.Log("[dungeon generation] " + generator.NumberPieces + " pieces, player at " + dungeon.Player.transform.position + ", origin " + generator.Origin.name);

generator.PopulateEvents();
DungeonEvent[] events = generator.GetComponentsInChildren<DungeonEvent>();
Debug.Log("[dungeon events] " + events.Length + " events on " + (generator.NumberPieces - 1) + " pieces");

// Read before the collision, since the log then tests whether the event's object compares equal to
// null.
Vector3 eventPosition = events[0].transform.position;
events[0].gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
Debug.Log("[combat start] at " + eventPosition + ": player at " + dungeon.Player.transform.position + ", shown " + dungeon.Player.GetComponent<SpriteRenderer>().enabled + "; allies " + dungeon.Status.CombatDescription.Allies.Count + "; back to " + dungeon.Status.PreCombatLevelName + "; camera at " + dungeon.MainCamera.transform.position + "; event gone " + (events[0] == null));
