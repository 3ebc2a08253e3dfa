/*
 * Sets up a level from the index currentLevel. Start keeps that level's items and destroys the
 * rest, then after 0.2 s moves the player holder's first child to the matching spawn point and
 * hides the other spawn points. blockOut stays active from Awake until the player has been placed.
 */
using UnityEngine;

public class PlayerPositionManager : MonoBehaviour {
	public GameManager mGameManager;
	public GameObject[] playerPositions;
	public GameObject[] levelItems;
	public GameObject playerHolder;
	public GameObject blockOut;
	public static int currentLevel;
	// Use this for initialization

	void Awake () {
		blockOut.SetActive (true);
	}
	void Start () {
		showHideLevelItems (currentLevel);
		Invoke ("playerPosition" , 0.2f);
	}
	
	void playerPosition () {
		setPlayerPosition (currentLevel);
		blockOut.SetActive (false);
	}
	void showHideLevelItems (int num) {
		for (int i = 0; i < levelItems.Length; i++) {
			if (i == num) {
				levelItems[i].SetActive(true);
			}else {
				Destroy(levelItems [i]);
			}
		}
	}
	void setPlayerPosition (int num) {
		for (int i = 0; i < playerPositions.Length; i++) {
			if (i == num) { 
				playerHolder.transform.GetChild(0).gameObject.transform.position = playerPositions[i].transform.position;
				playerHolder.transform.GetChild(0).gameObject.transform.rotation = playerPositions[i].transform.rotation;
			} else {
				playerPositions[i].SetActive(false);
			}
		}
	}
}
