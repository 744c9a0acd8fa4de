using UnityEngine;
using UnityEngine.UI;

public class FadeOut : MonoBehaviour
{

    Text text;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - 0.01f);
        if (text.color.a < 0.1f) {
            Destroy(gameObject.transform.parent.gameObject);
        }

    }
}
