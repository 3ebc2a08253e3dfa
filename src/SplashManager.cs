using UnityEngine;

public class SplashManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Called by name after 4 s. The "startMenu" scene must be in the build settings.
		Invoke ("startGame", 4.0f);
	
	}
	void startGame () {
		UnityEngine.SceneManagement.SceneManager.LoadScene("startMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
