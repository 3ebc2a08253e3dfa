using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level time down and ends the level when it runs out.
/// </summary>
public class TimeManager : MonoBehaviour{
	public CymeVoStudio mCymeVo;
	public GameManager mGameManager;
	public Text timeText;
	public static float maxTime;
	public static bool isTimerPaused = true;
	void Awake(){
		// currentLevel must be set before this scene loads and must be a valid index into
		// levelTimes.
		maxTime = mCymeVo.levelTimes[PlayerPositionManager.currentLevel];
		// The flag is static and outlives the scene, so each level starts with the clock running.
		isTimerPaused = false;
		Debug.Log ("Max time value "+maxTime) ;
	}
	// Use this for initialization
	void Start () {
	

		
	}
	/// <summary>
	/// Adds the earned cash and saves it straight away.
	/// </summary>
	public void updatePlayerCash (int cashEarnd) {
		GameManager.PLAYER_CASH += cashEarnd;
		PlayerPrefs.SetInt ("playerCash" , GameManager.PLAYER_CASH);

	}
	public void setPlayerCash () {

	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs while the timer is not paused.
		if (!TimeManager.isTimerPaused ) {

			maxTime -= Time.deltaTime;
			timeText.text = timeFormater (maxTime);
			if (maxTime <= 0 ) {
				mGameManager.timesUpNow ();
				timeText.text = "Time's UP";
				// Freezing time and pausing the timer make timesUpNow run only once.
				Time.timeScale = 0;
				isTimerPaused = true;
			}
		}
	}
	public int givingStars () {
		int totalStars = 0;
		// Time left against half of the level's own time.
		float halfTime = mCymeVo.levelTimes[PlayerPositionManager.currentLevel] / 2f;
		if (maxTime > halfTime) {
			totalStars = 3;
		} else if( maxTime <= halfTime && maxTime > 20.0f) {
			totalStars = 2;
		} else {
			totalStars = 1;
		}
		return totalStars;
	}
	/// <summary>
	/// Seconds are truncated, for example 125.7 gives "00:02:05".
	/// </summary>
	string timeFormater (float time) {
		System.TimeSpan span = System.TimeSpan.FromSeconds (time);
		return string.Format ("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
	}
	
}
