using UnityEngine;

/// <summary>
/// What stands lower draws in front.
/// </summary>
public class DynamicPerspectiveObject : MonoBehaviour
{
    public float offset;

    void Update()
    {
        GetComponent<SpriteRenderer>().sortingOrder = -(int)((transform.position.y - offset) * 100);
    }
}
