/*
 * A trigger area that enlarges the action buttons and shows the water level while the player's
 * MovementCollider is inside, and undoes both on exit. Location and Level are not read here.
 */
using UnityEngine;


public class FarmField : MonoBehaviour
{
    public int  Location { get; set; }
    public int Level { get; set; }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (collision.name == "MovementCollider")
            {
                UIFarmManager.Instance.BigActionButtons();
                UIFarmManager.Instance.ShowWaterLevel();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (collision.name == "MovementCollider")
            {
                UIFarmManager.Instance.NormalActionButtons();
                UIFarmManager.Instance.HideWaterLevel();
            }
        }
    }
}
