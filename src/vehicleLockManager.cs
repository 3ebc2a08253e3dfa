/*
 * Runs the truck shop. Start shows the shared cash and draws each truck's buy, price and play
 * buttons. The four unlock methods sell trucks for 5000, 10000, 15000 and 25000. Buying needs cash
 * of at least the price. Otherwise the truck panel is hidden behind the out-of-cash panel until
 * backToSelection restores it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Truck shop with fixed prices. The unlock flags are read from PlayerPrefs in Awake, so a truck
/// bought once stays bought.
/// </summary>
public class vehicleLockManager : MonoBehaviour {
	public Text plyerCash;
	int firstTruckPrice = 5000;
	int secondTruckPrice = 10000;
	int thirdTruckPrice = 15000;
	int forthTruckPrice = 25000;
	public GameObject outOfCash;
	public GameObject truckHolder;

	/// <summary>
	/// Instance fields, not static: 0 means locked, which is also what PlayerPrefs returns for a
	/// key never saved, and 1 or more means unlocked.
	/// </summary>
	int firstTruckIsLocked;
	int secondTruckIsLocked;
	int thridTruckIsLocked;
	int forthTruckIsLocked;
	public GameObject buyBTN1;
	public GameObject playBTN1;
	public GameObject priceBTN1;
	
	public GameObject buyBTN2;
	public GameObject playBTN2;
	public GameObject priceBTN2;
	
	public GameObject buyBTN3;
	public GameObject playBTN3;
	public GameObject priceBTN3;
	
	public GameObject buyBTN4;
	public GameObject playBTN4;
	public GameObject priceBTN4;
	// Use this for initialization
	void Awake () {
		firstTruckIsLocked = PlayerPrefs.GetInt ("firstLocked");
		secondTruckIsLocked = PlayerPrefs.GetInt ("secondLocked");
		thridTruckIsLocked = PlayerPrefs.GetInt ("thirdLocked");
		forthTruckIsLocked = PlayerPrefs.GetInt ("forthLocked");
	}
	void Start () {
		plyerCash.text = "" + GameManager.PLAYER_CASH;

		unlockFirstTruck ();
		unlockSecondTruck ();
		unlockThirdTruck ();
		unlockForthTruck ();
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// When locked, the price label keeps its current state beside buy; when unlocked, buy and
	/// price are hidden and play is shown, so drawing twice gives the same result.
	/// </summary>
	void unlockFirstTruck () {
		if (firstTruckIsLocked == 0) {
			buyBTN1.SetActive (true);
			playBTN1.SetActive (false);
		} else if (firstTruckIsLocked >= 1){
			buyBTN1.SetActive (false);
			priceBTN1.SetActive (false);
			playBTN1.SetActive (true);
		}
	}

	void unlockSecondTruck () {
		if (secondTruckIsLocked == 0) {
			buyBTN2.SetActive (true);
			playBTN2.SetActive (false);
		} else if (secondTruckIsLocked >= 1){
			buyBTN2.SetActive (false);
			priceBTN2.SetActive (false);
			playBTN2.SetActive (true);
		}
	}
	void unlockThirdTruck () {
		if (thridTruckIsLocked == 0) {
			buyBTN3.SetActive (true);
			playBTN3.SetActive (false);
		} else if (thridTruckIsLocked >= 1){
			buyBTN3.SetActive (false);
			priceBTN3.SetActive (false);
			playBTN3.SetActive (true);
		}
	}
	void unlockForthTruck () {
		if (forthTruckIsLocked == 0) {
			buyBTN4.SetActive (true);
			playBTN4.SetActive (false);
		} else if (forthTruckIsLocked >= 1){
			buyBTN4.SetActive (false);
			priceBTN4.SetActive (false);
			playBTN4.SetActive (true);
		}
	}
	/// <summary>
	/// Only the truck panel is hidden; the button states stay as they were drawn.
	/// </summary>
	void ShowOutOfCash(){
		truckHolder.SetActive (false);
		outOfCash.SetActive (true);
	}
	public void backToSelection () {
		truckHolder.SetActive (true);
		outOfCash.SetActive (false);
	}
	/// <summary>
	/// Deducts the price, saves cash, then saves the flag under "firstLocked", a key
	/// ObjectLockManager also reads. Start then redraws the cash label and the buttons.
	/// </summary>
	public void unlockVehicleONE () {
		if (GameManager.PLAYER_CASH < firstTruckPrice){
			ShowOutOfCash ();
		
	}	else if (GameManager.PLAYER_CASH >= firstTruckPrice) {
			GameManager.PLAYER_CASH -= firstTruckPrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);

			firstTruckIsLocked = 1;
			PlayerPrefs.SetInt ("firstLocked", firstTruckIsLocked);
			unlockFirstTruck ();
			Start ();
		}
	}
	public void unlockVehicleTWO () {
		// Example: cash 12000 buys the second truck and saves 2000 under playerCash; cash 9000
		// shows the out-of-cash panel and changes nothing.
		if (GameManager.PLAYER_CASH < secondTruckPrice){
			ShowOutOfCash ();

		}	else if (GameManager.PLAYER_CASH >= secondTruckPrice) {
			GameManager.PLAYER_CASH -= secondTruckPrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);
			secondTruckIsLocked = 1;
			PlayerPrefs.SetInt ("secondLocked", secondTruckIsLocked);
			// Start rereads no flags; it redraws from the field set just above, which matches the
			// saved value.
			Start ();

		}
	}
	public void unlockVehicleThird () {
		// Equal cash is enough: at 15000 the purchase goes through and leaves 0.
		if (GameManager.PLAYER_CASH < thirdTruckPrice){
			ShowOutOfCash ();
			
		}	else if (GameManager.PLAYER_CASH >= thirdTruckPrice) {
			GameManager.PLAYER_CASH -= thirdTruckPrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);
			thridTruckIsLocked = 1;
			PlayerPrefs.SetInt ("thirdLocked", thridTruckIsLocked);
			Start ();
			
		}
	}
	public void unlockVehicleForth () {
		if (GameManager.PLAYER_CASH < forthTruckPrice){
			ShowOutOfCash ();
			
		}	else if (GameManager.PLAYER_CASH >= forthTruckPrice) {
			GameManager.PLAYER_CASH -= forthTruckPrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);
			forthTruckIsLocked = 1;
			PlayerPrefs.SetInt ("forthLocked", forthTruckIsLocked);
			// This Start call is the only redraw here, so the cash label and the fourth truck's
			// buttons update right after the purchase.
			Start ();
			
		}
	}
}
