using UnityEngine;
using UnityEngine.SceneManagement;



public class SocailManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // FindObjectOfType returns null when no MusicManager is in the scene, and this line then
        // throws.
        FindObjectOfType<MusicManager>().gameObject.GetComponent<AudioSource>().enabled = true;
        // Time.timeScale persists across scene loads, so this puts the game back to normal speed.
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    public void openThisLink(string link) {

        Application.OpenURL(link);
    }

    public void gotoLevel(string levelName) {
        Application.LoadLevel(levelName);
    }


    public void getUserName()
    {
        // Overwrites any stored player name with an empty string.
        PlayerPrefs.SetString("playerName", string.Empty);
    }

    public void quitGame()
    {
        Application.Quit();
    }


    public void showRewardVideo() {

        if (Dorrotor.Ads) { Dorrotor.Ads.ShowRewardBasedVideo(); } else { Debug.Log("Dorrotor Ads Instence not found"); }
   
    }



}
