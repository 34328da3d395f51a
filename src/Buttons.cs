using UnityEngine;
using System.Net.Sockets;


public class Buttons : MonoBehaviour {

	GameObject quitButton;


	//whether bg music is on
	public static bool isMuted = false;

	//banner
	GoogleMobileAdBanner banner;
	AndroidAdMobController Controller;
	//toggle pause and toggle sound controller
	public void TogglePause() {

		// A time scale of 0 also stops FixedUpdate, so the dragon freezes while paused. Quit shows
		// only then.
		if (Time.timeScale == 0.0f) {
			Time.timeScale = 1;
			quitButton.SetActive(false);
		}
		else {
			Time.timeScale = 0;
			quitButton.SetActive(true);
		}


	}
	public void ToggleSound() {
		if (isMuted) {
			isMuted = false; 
		} else {
			isMuted = true;
		}

	}
	public void QuitGame() {
		Application.Quit();
	}

	// Use this for initialization
	void Start () {
		quitButton = GameObject.FindGameObjectWithTag("Quit");
		// Needs an active object tagged Quit at start, since tag lookups skip inactive objects.
		quitButton.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	}
}
