/*
 * Starts incubating an egg when its button is used: it parses the egg item's Contents into
 * MonsterStats, queues an EggBeingIncubated with that incubation length, removes one egg from the
 * inventory, closes the window and refreshes the incubator.
 */
using UnityEngine;
using UnityEngine.UI;

public class EggButton : MonoBehaviour {

    public Item Egg;

    public IncubatorWindow window;

	public void Interact()
    {
        EggBeingIncubated inc = new EggBeingIncubated();
        MonsterStats mS = MonsterStats.ParseToClass(Egg.Contents);

        inc.monster = mS;
        inc.Time = mS.EggIncubateLength;
        CurrentGameStatus.Instance.InventoryController.RemoveItem(1, Egg);

        CurrentGameStatus.Instance.GameStatus.FarmStatus.Eggs.Add(inc);

        window.gameObject.SetActive(false);
        FindObjectOfType<MonsterIncubator>().UpdateVisuals();
    }

}
