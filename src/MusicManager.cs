using UnityEngine;

public class MusicManager : MonoBehaviour{
	public static MusicManager instance;

	// Use this for initialization
	void Start () {
		// The first instance is kept. A copy arriving with a later scene destroys itself so only
		// one music source plays.
		if (!instance) {
			instance = this;
		} else {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Kept across scene loads while the loaded build index is below 4. The first scene at
		// index 4 or above destroys it.
		if (Application.loadedLevel < 4) {
			DontDestroyOnLoad(transform.gameObject);
		} else {
			Destroy (transform.gameObject);
		}
	}
}
