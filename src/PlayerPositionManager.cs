/*
 * Sets up the gameplay scene for the current level. It keeps only that level's items, moves the
 * selected truck to the level's spawn point, and hides blockOut once the truck is placed.
 */
using UnityEngine;

public class PlayerPositionManager : MonoBehaviour {

	public GameManager mGameManager;
	public GameObject[] playerPositions;
	public GameObject[] levelItems;
	public GameObject playerHolder;
	public GameObject blockOut;

	/// <summary>
	/// Static, so it survives scene loads and is shared with GameManager and LevelLockManager.
	/// </summary>
	public static int currentLevel;
	// Use this for initialization
	void Awake () {
		blockOut.SetActive (true);
	}

	void Start(){
		showHideLevelItems (currentLevel); 
		Invoke ("playerPosition", 0f);
	}

	void playerPosition(){
		setPlayerPosition (currentLevel);
		blockOut.SetActive (false);
	}

	void showHideLevelItems(int num){

		for (int i = 0; i < levelItems.Length; i++) {
			if (i == num)
				levelItems [i].SetActive (true);
			else
				Destroy (levelItems [i]);

		}
	}
			
	void setPlayerPosition(int num)
	{

		for (int i = 0; i < playerPositions.Length; i++) {
			if (i == num) {
				// Picks the truck by child order under playerHolder.
				playerHolder.transform.GetChild (TruckSwitchManager.SELECTED_TRUCK).gameObject.transform.position = playerPositions [i].transform.position;
				playerHolder.transform.GetChild (TruckSwitchManager.SELECTED_TRUCK).gameObject.transform.rotation = playerPositions [i].transform.rotation;
			}
			else
				playerPositions [i].SetActive (false);

		}
	}
}
