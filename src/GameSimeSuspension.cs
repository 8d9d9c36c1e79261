using UnityEngine;

public class GameSimeSuspension : MonoBehaviour {

    public GameObject wheel;

    // Update is called once per frame
    void Update()
    {
        // Follows the wheel's local height with a fixed 0.32 offset; x and z stay as set.
        transform.localPosition = new Vector3(transform.localPosition.x, wheel.transform.localPosition.y + 0.32f, transform.localPosition.z);
    }
}
