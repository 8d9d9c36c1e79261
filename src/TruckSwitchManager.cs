/*
 * Activates getCar[SELECTED_TRUCK], makes it the RCCCamera object's player car, enables CarCam and
 * stores the car in selected_car. SELECTED_TRUCK is static, so its value outlives this component,
 * and it must index getCar: 0 to 4 at the default size.
 */
using UnityEngine;

public class TruckSwitchManager : MonoBehaviour
{
    
    public static int SELECTED_TRUCK = 0;

    public GameObject CarCam;
    public PlayerPositionManager player;

  
    public GameObject p1, p2, p3, p4, p5;
    public GameObject selected_car;
    public GameObject[] getCar = new GameObject[5];
    

    void Awake ()
    {
        
    }

	// Use this for initialization
	void Start () 
    {
        // Activate the selected car

        getCar[SELECTED_TRUCK].SetActive(true);
        GameObject.Find("RCCCamera").GetComponent<RCC_Camera>().SetPlayerCar(getCar[SELECTED_TRUCK]);

        // Start the camera switch camera component
        CarCam.SetActive(true);

        selected_car = getCar[SELECTED_TRUCK];
	}

    public void useStreeingNow()
    {
      
    }

    public void useBTNnow()
    {
       
    }

    public void useTiltNow()
    {
        
    }
}
