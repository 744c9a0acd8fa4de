/*
 * A dungeon encounter whose collision fires an inspector-set UnityEvent, which can call
 * StartCombat. StartCombat hides and stops the player, adds the companions to the combat allies,
 * and stores the combat description and the pre-combat level, scene and position in
 * CurrentGameStatus. It then spawns the combat manager, moves the player to its first ally anchor,
 * fixes the camera and destroys the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DungeonEvent : MonoBehaviour
{

    public GameObject                   CombatManager;
    public CombatDescription            CombatDescription;
    public DungeonEventTrigger          EventTrigger;

    public void StartCombat()
    {
        PlayerController.Instance.Stop();

        // prepare
        PlayerController.Instance.GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;

        // add allies
        CombatDescription.Allies.AddRange(CurrentGameStatus.Instance.GameStatus.Companions);

        // set scene update
        CombatDescription.SceneChanged = false;

        // send description to currentstatus
        CurrentGameStatus.Instance.CombatDescription = CombatDescription;

        // save player position and level
        CurrentGameStatus.Instance.PreCombatLevelName = CurrentGameStatus.Instance.GameStatus.LevelName;
        CurrentGameStatus.Instance.PreCombatSceneName = CurrentGameStatus.Instance.GameStatus.SceneName;


        CurrentGameStatus.Instance.LoadPosotionFromStatus = true;
        // The player position is saved before SetNewPosition moves the player to the combat
        // anchor; if the order were reversed, the anchor position would be saved instead.
        CurrentGameStatus.Instance.GameStatus.PlayerLocation = new SerializableVector3( PlayerController.Instance.transform.position );
        
        // instantiate combat manager
        GameObject manager = Instantiate(CombatManager, transform.position, Quaternion.identity);
        // set player position to combat position
        PlayerController.Instance.SetNewPosition( manager.transform.Find("Ally Anchors").Find("Anchor (0)").position );

        // move camera
        MainCameraActions.Instance.DisableAutoCamera = true;
        // Auto camera is turned off first so the camera stays on the event position.
        MainCameraActions.Instance.MoveCamera( transform.position );

        // destroy the night, it worked hard
        Destroy(gameObject);
    }

    public void TriggerEvent()
    {
        EventTrigger.Invoke();
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision fires the trigger; there is no tag filter.
        TriggerEvent();
    }

}

/// <summary>
/// Subclassing UnityEvent with the serializable attribute lets the trigger be set in the inspector.
/// </summary>
[System.Serializable]
public class DungeonEventTrigger : UnityEvent
{
}
