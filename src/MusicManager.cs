using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager instance;
	// Use this for initialization
	void Start () {
		// The first instance stays. A copy in a reloaded menu scene destroys itself.
		if (!instance) {
			instance = this;
		} 
		else {
			Destroy (gameObject);
		}
	}



    // Update is called once per frame
    void Update()
    {
        // The music carries across build indexes 0 to 3 and is destroyed once a scene with index 4
        // or above loads.
        if (Application.loadedLevel < 4)
        {
            DontDestroyOnLoad(transform.gameObject);

        }
        else
        {
            Destroy(transform.gameObject);
        }
        
    }
}
