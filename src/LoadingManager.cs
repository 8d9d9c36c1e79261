/*
 * Loads the scene named LevelName in the background, shows progress on a slider, and switches the
 * label to "Almost Ready" past 0.8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour {

	public Text loadingText;
	public string LevelName;

	public Slider loadingSlider;
	private AsyncOperation asyncOper;
	// Use this for initialization
	void Start () {
		startLoading ();
	}

	public void startLoading(){
		StartCoroutine (load ());
	}
	 
	IEnumerator load()
	{ 
		asyncOper = Application.LoadLevelAsync (LevelName);
		asyncOper.allowSceneActivation = false;
		yield return asyncOper;
	}

	void AlmostReady(){
		loadingText.text = "Almost Ready";
	}

	public void ActivateScene(){
		asyncOper.allowSceneActivation = true;
	}
		
	// Update is called once per frame
	void Update () {
		// asyncOper is already set here, because StartCoroutine runs load up to its yield inside
		// Start. Activation is then allowed every frame.
		loadingSlider.value = asyncOper.progress;

		if (asyncOper.progress > 0.8f)
			AlmostReady ();

		ActivateScene ();
	}

}
