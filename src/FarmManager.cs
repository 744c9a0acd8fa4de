/*
 * Farm singleton holding the selected plant's GameObject, or null when none is selected.
 */
using UnityEngine;

public class FarmManager : MonoBehaviour
{
    public static FarmManager Instance;

    public GameObject PlantSelected;

    void Awake()
    {
        Instance = this;
    }
}
