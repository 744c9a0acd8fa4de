/*
 * Player singleton: SetNewPosition places it at a world position, and Stop zeroes its Rigidbody2D
 * velocity.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void SetNewPosition(Vector3 position)
    {
        transform.position = position;
    }

    public void Stop()
    {
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }
}
