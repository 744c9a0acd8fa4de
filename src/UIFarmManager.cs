/*
 * Singleton for the farm's crop UI. It shows action buttons by crop status, resets them all,
 * scales their panel to 1.5 or back to 1, and toggles the water level.
 */
using UnityEngine;

public class UIFarmManager : MonoBehaviour
{
    public static UIFarmManager Instance;

    [Header("One action button per CropStatus, in its order")]
    public GameObject[] ActionButtons;
    public Transform ActionButtonsPanel;
    public GameObject WaterLevel;

    void Awake()
    {
        Instance = this;
    }

    public void ActivateButtomByStatus(CropStatus status)
    {
        // Indexes by the status's int value, so Harvesteable (5) turns on ActionButtons[5]; an
        // array shorter than the enum throws.
        ActionButtons[(int)status].SetActive(true);
    }

    public void ResetButtons()
    {
        foreach (GameObject button in ActionButtons)
        {
            button.SetActive(false);
        }
    }

    public void BigActionButtons()
    {
        ActionButtonsPanel.localScale = new Vector3(1.5f, 1.5f, 1f);
    }

    public void NormalActionButtons()
    {
        ActionButtonsPanel.localScale = new Vector3(1f, 1f, 1f);
    }

    public void ShowWaterLevel()
    {
        WaterLevel.SetActive(true);
    }

    public void HideWaterLevel()
    {
        WaterLevel.SetActive(false);
    }
}
