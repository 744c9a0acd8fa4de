using UnityEngine;

public class MainCameraActions : MonoBehaviour
{
    public static MainCameraActions Instance;

    /// <summary>
    /// While false the camera follows the player.
    /// </summary>
    public bool DisableAutoCamera;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (!DisableAutoCamera)
        {
            MoveCamera(PlayerController.Instance.transform.position);
        }
    }

    /// <summary>
    /// The camera keeps its own z.
    /// </summary>
    public void MoveCamera(Vector3 position)
    {
        transform.position = new Vector3(position.x, position.y, transform.position.z);
    }
}
