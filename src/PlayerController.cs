using UnityEngine;
/// <summary>
/// Forwards level results to the GameManager found in the scene at Start.
/// </summary>
public class PlayerController : MonoBehaviour {
	GameManager mGameManager;

	public Rigidbody rb;

	// Use this for initialization
	void Start () {
		rb = gameObject.GetComponent<Rigidbody>(); //Cache Reference to the Rigid body
		mGameManager = FindObjectOfType<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter (Collider col){
		// A Finish trigger must have at least one child. Its first child is switched on when the
		// player enters.
		if (col.transform.CompareTag ("Finish")) {
			col.gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
			

		}
		if(col.transform.CompareTag("House")){
		}
	}
	void LevelComplete () {
		mGameManager.levelComplete();
	}
	void Failed () {
		mGameManager.levelFailed ();
	}
}
