/*
 * Shows the end-of-round screen for the outcome stored under the "GameOver" preference key, then
 * handles taps on its 3D buttons. Start picks the time-up, crash or level-complete branch, plays
 * the matching clip, shows the matching panel, requests an interstitial ad and logs an analytics
 * progression event. It then adds this round's earning to the saved total and fills the text
 * meshes. Update raycasts from the main camera and passes any hit on mouse release to
 * buttonFunctions, which compares the hit object with each button field to load a scene or drive
 * the rate-us dialog.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class GameOverScript : MonoBehaviour
{
	public GameObject crash;
	public GameObject timeUp;
	public GameObject levelComplete;
	public GameObject buttons;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject nextButton;
	public GameObject loading;
	//textMeshes
	public GameObject earningTxt;
	public GameObject totalEarningTxt;
	public GameObject timeTxt;
	public GameObject levelTxt;
	//dialog
	public GameObject dialog;
	public GameObject dialogYesButton;
	public GameObject dialogNoButton;
	public GameObject dialogFeedbackButton;
	//Camera
	public GameObject camera;
	public AudioClip levelCompleteClip;
	public AudioClip gameOverClip;
	public GameObject newremoveadsgp;
	public AudioClip click;
	private AudioSource mAudioSource1;
	private AudioSource mAudioSource2;
	public AudioSource effectAudioSource;
	//variables
	public int totalEarning;

	private RaycastHit hit;
	private Ray myRay; 

	public GameObject LevelCompleteObject;

	//OnApplicationQuit
	void OnApplicationQuit() {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	// Use this for initialization
	void Start ()
	{
		//Rateus count
		GameConstants.gamePlayCount++;
		LevelCompleteObject=GameObject.Find("LevelComplete");
		Debug.Log("Game Over Status "+PlayerPrefs.GetString("GameOver"));
		if(PlayerPrefs.GetString("GameOver")=="TimeUp"){
			ConsoliAds.Instance.ShowInterstitial(4);
			mAudioSource1 = gameObject.AddComponent<AudioSource> ();
			mAudioSource1.clip = gameOverClip;
			mAudioSource1.Play();
			timeUp.SetActive(true);
			nextButton.SetActive(false);
			// With Next hidden, Restart is moved to Next's screen position so that slot still
			// holds a button.
			restartButton.transform.position=nextButton.transform.position;
			LevelCompleteObject.SetActive(false);
			GameAnalytics.NewProgressionEvent( GAProgressionStatus.Fail, PlayerPrefs.GetInt("Level").ToString());
			
		}
		if(PlayerPrefs.GetString("GameOver")=="Crash"){
			ConsoliAds.Instance.ShowInterstitial(4);
			mAudioSource1 = gameObject.AddComponent<AudioSource> ();
			mAudioSource1.clip = gameOverClip;
			mAudioSource1.Play();
			nextButton.SetActive(false);
			LevelCompleteObject.SetActive(false);
			crash.SetActive(true);
			GameAnalytics.NewProgressionEvent( GAProgressionStatus.Fail, PlayerPrefs.GetInt("Level").ToString());
		}
		if(PlayerPrefs.GetString("GameOver")=="LevelComplete"){
			ConsoliAds.Instance.ShowInterstitial(3);
			// Unlocks the next level only when the player has just finished the highest unlocked
			// one. With UnlockedLevel 4, finishing Level 4 sets it to 5, but finishing Level 2
			// leaves it at 4.
			if(PlayerPrefs.GetInt("UnlockedLevel")==PlayerPrefs.GetInt("Level")){
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
			}
			mAudioSource2 = gameObject.AddComponent<AudioSource> ();
			mAudioSource2.clip = levelCompleteClip;
			mAudioSource2.Play();
			//Rate us
			Debug.Log("RateUs"+PlayerPrefs.GetInt("RateUs"));
			if(PlayerPrefs.GetInt("RateUs")==0){
				GameConstants.firstRateUs++;
				GameConstants.alternativeRateUs++;
				// alternativeRateUs flips between 1 and 0 on each completion.
				if(GameConstants.alternativeRateUs==2){
					GameConstants.alternativeRateUs=0;
				}
				// The dialog slides in when firstRateUs reaches 3. After that it appears only when
				// the toggle has just flipped to 1, which is every second completion.
				if(GameConstants.firstRateUs==3 || (GameConstants.firstRateUs>3 && GameConstants.alternativeRateUs==1)){
					iTween.MoveTo(dialog,iTween.Hash("y",0f,"easeType", iTween.EaseType.easeOutBack,"loopType", iTween.LoopType.none,"time",1f));//RateUs
				}
			}
			
			if (PlayerPrefs.GetInt ("Level") < 10) {
				levelComplete.SetActive (true);
			}
			// Level 10 is treated as the last level, so Next is hidden and Restart takes its
			// place. The Next handler also ignores levels of 10 or above.
			if(PlayerPrefs.GetInt("Level")==10) {
				levelComplete.SetActive(true);
				restartButton.transform.position=nextButton.transform.position;
				nextButton.SetActive(false);
			}
			//show score
			LevelCompleteObject.SetActive(true);
			GameAnalytics.NewProgressionEvent( GAProgressionStatus.Complete, PlayerPrefs.GetInt("Level").ToString());
		}	
		// Runs for every outcome, even when GameOver matches none of the three strings. For
		// example, a saved total of 200 plus an earning of 50 stores 250.
		totalEarning=PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("Earning");
		PlayerPrefs.SetInt("TotalEarning",totalEarning);
		levelTxt.transform.GetComponent<TextMesh> ().text = string.Empty+PlayerPrefs.GetInt("Level");
		timeTxt.transform.GetComponent<TextMesh> ().text =" "+PlayerPrefs.GetInt("Time")+" Sec";
		earningTxt.transform.GetComponent<TextMesh> ().text =" "+PlayerPrefs.GetInt("Earning")+" $";
		totalEarningTxt.transform.GetComponent<TextMesh> ().text =" "+PlayerPrefs.GetInt("TotalEarning")+" $";
		// Writes the unlock and total-earning changes to disk.
		PlayerPrefs.Save ();
	}
	void Update ()
	{
		// Only colliders react, so a release over empty space does nothing.
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (myRay, out hit)) {
			if (Input.GetMouseButtonUp (0)) {
				buttonFunctions (hit);
			}
		}
	}
	void buttonFunctions (RaycastHit mhit)
	{
		// The click sound plays for any collider that is hit, not only for buttons.
		effectAudioSource.PlayOneShot(click);
		//restart
		if (mhit.collider.gameObject == restartButton.gameObject){
			loading.SetActive(true);
			if (PlayerPrefs.GetInt ("Level") == 0) {
				Application.LoadLevel ("Level_1");
			} else {
				Application.LoadLevel ("Level_1");
			}
		}
		//main Menu
		if (mhit.collider.gameObject == mainMenuButton.gameObject){
			Application.LoadLevel ("Main Menu");
		}
		//next
		if (mhit.collider.gameObject == nextButton.gameObject && PlayerPrefs.GetInt("Level") <10){
			loading.SetActive(true);
			// The Level_1 scene is loaded for every level; only the stored Level value changes.
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			Application.LoadLevel ("Level_1");
		}
	
		
		if (mhit.collider.gameObject == dialogYesButton.gameObject){
			dialog.SetActive(false);
			AGameUtils.rateUsLink();
			// Setting RateUs to 1 keeps Start's rate-us logic from running on later completions.
			PlayerPrefs.SetInt("RateUs",1);
			PlayerPrefs.Save();
		}
		if (mhit.collider.gameObject == dialogNoButton.gameObject){
			// Slides the dialog down rather than deactivating it, so Start can slide it back up
			// later.
			iTween.MoveTo(dialog,iTween.Hash("y",-5f,"easeType", iTween.EaseType.easeInBack,"loopType", iTween.LoopType.none,"time",1f));
		}
		if (mhit.collider.gameObject == dialogFeedbackButton.gameObject){
			dialog.SetActive(false);
			AGameUtils.SendFeedbackMail();
			
		}
	}	
}
