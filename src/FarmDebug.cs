/*
 * Debug panel singleton; Info overwrites the Text component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class FarmDebug : MonoBehaviour
{
    public static FarmDebug Instance;

    public bool DebugMode;

    void Awake()
    {
        Instance = this;
    }

    public void Info(string info)
    {
        GetComponent<Text>().text = info;
    }
}
