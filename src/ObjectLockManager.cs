/*
 * Runs a shop screen for buyable items. Awake loads four lock flags from PlayerPrefs into static
 * fields, and Start prints the shared cash and sets the buy, price and play buttons for the first
 * three items. Each Buy method checks GameManager.PLAYER_CASH against its price. Short cash swaps
 * the item panel for the out-of-cash panel, which backToSelection reverses. A purchase deducts and
 * saves the cash, sets and saves the flag as 1, then calls Start again so the label and buttons
 * redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectLockManager : MonoBehaviour {
	public Text plyerCash;

	public GameObject outOfCash;
	public GameObject ObjectHolder;

	/// <summary>
	/// Static, so every instance and other scripts see the same flags; 0 means locked, which is
	/// also what PlayerPrefs returns for a key never saved, and 1 or more means unlocked.
	/// </summary>
	public static int ObjectOneIsLocked;
	public static int ObjectTwoIsLocked;
	public static int ObjectThreeIsLocked;
	public static int ObjectFourIsLocked;

	public int ObjectOnePrice;
	public int ObjectTwoPrice;
	public int ObjectThirdPrice;
	public int ObjectFourPrice;

	public GameObject buyBTN1;
	public GameObject playBTN1;
	public GameObject priceBTN1;
	
	public GameObject buyBTN2;
	public GameObject playBTN2;
	public GameObject priceBTN2;
	
	public GameObject buyBTN3;
	public GameObject playBTN3;
	public GameObject priceBTN3;

	void Awake () {
		// These keys are the same ones vehicleLockManager reads and writes, so a purchase in
		// either shop unlocks the same slot in both.
		ObjectOneIsLocked  = PlayerPrefs.GetInt ("firstLocked");
		ObjectTwoIsLocked  = PlayerPrefs.GetInt ("secondLocked");
		ObjectThreeIsLocked  = PlayerPrefs.GetInt ("thirdLocked"); 
		ObjectFourIsLocked  = PlayerPrefs.GetInt ("forthLocked"); 
		
	}
	// Use this for initialization
	void Start () {
		plyerCash.text = "" + GameManager.PLAYER_CASH;

		unlockFirstObject ();
		unlockSecondObject ();
		unlockThirdObject ();
		Debug.Log ("1: " + ObjectOneIsLocked + " 2:" +ObjectTwoIsLocked + " 3: "  +ObjectThreeIsLocked + " 4: " +ObjectFourIsLocked);
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Reloads the static flags from PlayerPrefs just as Awake does, for callers that need the
	/// values another script saved.
	/// </summary>
	public void getint () {
		ObjectOneIsLocked  = PlayerPrefs.GetInt ("firstLocked");
		ObjectTwoIsLocked  = PlayerPrefs.GetInt ("secondLocked");
		ObjectThreeIsLocked  = PlayerPrefs.GetInt ("thirdLocked"); 
		ObjectFourIsLocked  = PlayerPrefs.GetInt ("forthLocked"); 
		
	}
	void ShowOutOfCash(){
		ObjectHolder.SetActive (false);
		outOfCash.SetActive (true);
		ObjectHolder.SetActive (false);
	}
	public void backToSelection () {
		ObjectHolder.SetActive (true);
		outOfCash.SetActive (false);
		ObjectHolder.SetActive (true);
		
	}
	/// <summary>
	/// When locked, the price label keeps its current state; when unlocked, buy and price are
	/// hidden and play is shown.
	/// </summary>
	public void unlockFirstObject () {
		print ("更新1");
		if (ObjectOneIsLocked == 0 ){
			buyBTN1.SetActive (true);
			playBTN1.SetActive (false);
		} else if (ObjectOneIsLocked >= 1){
			buyBTN1.SetActive (false);
			priceBTN1.SetActive (false);
			playBTN1.SetActive (true);
		}
	}
	
	public void unlockSecondObject () {
		print ("更新2");
		if (ObjectTwoIsLocked == 0 ){
			buyBTN2.SetActive (true);
			playBTN2.SetActive (false);
		} else if (ObjectTwoIsLocked >= 1){
			buyBTN2.SetActive (false);
			priceBTN2.SetActive (false);
			playBTN2.SetActive (true);
		}
	}
	public void unlockThirdObject () {
		print ("更新3");
		if (ObjectThreeIsLocked == 0 ){
			buyBTN3.SetActive (true);
			playBTN3.SetActive (false);
		} else if (ObjectThreeIsLocked >= 1){
			buyBTN3.SetActive (false);
			priceBTN3.SetActive (false);
			playBTN3.SetActive (true);
		}
	}
	
	public void BuyObjectOne () {
		// Example: cash 300 against price 500 shows the out-of-cash panel and leaves cash
		// unchanged; cash 500 drops to 0 and unlocks the item.
		if (GameManager.PLAYER_CASH < ObjectOnePrice) {
			ShowOutOfCash (); 
		}	else if (GameManager.PLAYER_CASH >= ObjectOnePrice) {
			GameManager.PLAYER_CASH -= ObjectOnePrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);
			
		ObjectOneIsLocked = 1;
		PlayerPrefs.SetInt ("firstLocked", ObjectOneIsLocked);
		// Calling Start again only redraws; the flags are not reread, so the buttons show the
		// in-memory value set just above.
		Start ();

		}
	}
	public void BuyObjectTwo () {
		if (GameManager.PLAYER_CASH < ObjectTwoPrice){
			ShowOutOfCash ();
			
		}	else if (GameManager.PLAYER_CASH >= ObjectTwoPrice) {
			GameManager.PLAYER_CASH -= ObjectTwoPrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);
			
			ObjectTwoIsLocked = 1;
			PlayerPrefs.SetInt ("secondLocked", ObjectTwoIsLocked);
			Start ();
			
		}
	}
	public void BuyObjectThree () {
		if (GameManager.PLAYER_CASH < ObjectThirdPrice){
			ShowOutOfCash ();
			
		} else if (GameManager.PLAYER_CASH >= ObjectThirdPrice) {
			GameManager.PLAYER_CASH -= ObjectThirdPrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);
			
			ObjectThreeIsLocked = 1;
			PlayerPrefs.SetInt ("thirdLocked", ObjectThreeIsLocked);
			Start ();
			
		}
	}
	public void BuyObjectFour () {
		if (GameManager.PLAYER_CASH < ObjectFourPrice){
			ShowOutOfCash ();
			
		} else if (GameManager.PLAYER_CASH >= ObjectFourPrice) {
			GameManager.PLAYER_CASH -= ObjectFourPrice;
			PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);
			
			ObjectFourIsLocked = 1;
			PlayerPrefs.SetInt ("forthLocked", ObjectFourIsLocked);
			Start ();
			
		}
	}
}
