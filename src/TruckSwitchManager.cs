/*
 * Activates the truck chosen by SELECTED_TRUCK and destroys the other three, 0.01 s after Awake
 * through Invoke. Values outside 0–3 match no case, so no truck is shown or destroyed.
 */
using UnityEngine;

public class TruckSwitchManager : MonoBehaviour {
	public static int SELECTED_TRUCK;
	public GameObject p1, p2, p3, p4;
	// Use this for initialization
	void Awake () {
		switchManager (SELECTED_TRUCK);
	}
	void Start (){

	}
	public void switchManager(int truckNumber){
		// Invoke finds the methods by name, so renaming nowInP1 to nowInP4 breaks these strings.
		switch (truckNumber) {

		case 0: 
			Invoke ("nowInP1", 0.01f);
			break;
		case 1: 
			Invoke ("nowInP2", 0.01f);
			break;
		case 2: 
			Invoke ("nowInP3", 0.01f);
			break;
		case 3: 
			Invoke ("nowInP4", 0.01f);
			break;
		}
	}
	void nowInP1 (){
		p1.SetActive (true);
		Destroy (p2);
		Destroy (p3);
		Destroy (p4);
	}
	void nowInP2 (){
		p2.SetActive (true);
		Destroy (p1);
		Destroy (p3);
		Destroy (p4);
	}
	void nowInP3 (){
		p3.SetActive (true);
		Destroy (p1);
		Destroy (p2);
		Destroy (p4);
	}
	void nowInP4 (){
		p4.SetActive (true);
		Destroy (p1);
		Destroy (p2);
		Destroy (p3);
	}
}
