/*
 * Drives vehicle selection. moveLeft and moveRight step an index through 0–3 with wrap-around and
 * show only the matching vehicle and description. vehiclesSelection stores the choice in
 * TruckSwitchManager.SELECTED_TRUCK and swaps the shop view for level selection.
 */
using UnityEngine;

public class SelectionManager : MonoBehaviour {
	public GameObject[] vehicles;
	public GameObject[] descriptions;
	public GameObject ShopScene;
	public GameObject levelSelectionScene;
	public GameObject TruckHolder;
	public GameObject Coins;
	int index;
	// Use this for initialization
	void Awake () {
		// Restores normal time, which TimeManager sets to 0 when time runs out.
		Time.timeScale = 1;
	}
	public void vehiclesSelection (int num){
		TruckSwitchManager.SELECTED_TRUCK = num;
		levelSelectionScene.SetActive (true);
		ShopScene.SetActive (false);
		TruckHolder.SetActive(false);
		Coins.SetActive (false);
	}

	public void changeDiscription (int number) {
		for (int i = 0; i < descriptions.Length; i++) {
			if(number == i) {
				descriptions[i].SetActive(true);
			}else {
				descriptions[i].SetActive(false);
			}
		}
	}
	void showAndHide (int number) {
		for (int i = 0; i < vehicles.Length; i++) {
			if(number == i) {
				vehicles[i].SetActive(true);
			}else {
				vehicles[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Example: from 0 the index wraps to 3; from 2 it goes to 1.
	/// </summary>
	public void moveLeft () {
		if(index <= 0) {
			index = 3;
		} else {
			index --;
		}
		showAndHide(index);
		changeDiscription(index);
	}
	public void moveRight () {
		if(index >= 3){
			index = 0;
		} else {
			index ++;
		}
		showAndHide(index);
		changeDiscription(index);
	}
}
