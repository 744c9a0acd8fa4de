using UnityEngine;

public class EscAction : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }
}
