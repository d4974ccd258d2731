/*
 * Drives the in-level HUD for the truck game. Start sets the level's time and lives, picks a
 * random truck and its lights, and lets physics and controls wake after three seconds. Every
 * Update runs gameCalculation, which counts the clock down, leaves for Game Over on time-up or no
 * lives, picks the earning tier and ramps engine pitch. Update then advances the timers and routes
 * touch and mouse raycasts from HudCamera to the button handlers. Objective markers pass through
 * showProgressBar and the progress bar's finished event into progressbarFinished, which dispatches
 * on the marker's tag. Dialogs move by iTween chains whose oncomplete callbacks call the next
 * method on this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 using System;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class HudCameraScript : MonoBehaviour {
	
	/// <summary>
	/// Camera whose screen-point rays are used for both the touch and the mouse hit tests in
	/// Update.
	/// </summary>
	public Camera HudCamera;
	public GameObject pauseButton;
	public GameObject lightButton;
	public GameObject raceButton;
	public GameObject breakButton;
	public GameObject gearButton;
	public GameObject nitroButton;
	
	public GameObject shifControl;	
	
	public GameObject timeBar;
	public GameObject progressBar;
	public GameObject lifesNumber;
	public GameObject objectiveDialog;
	public GameObject objectiveText;
	public GameObject levelStrip;	
	public GameObject insideView;
	public GameObject outsideView;
		
	public GameObject pauseMenu;
	public GameObject pauseMainMenuButton;
	public GameObject pauseRestartButton;
	public GameObject pauseResumeButton;
	
	public GameObject hudObj;
	
	public GameObject checkListDialog;
	/// <summary>
	/// Reference y for the checklist slide. Show and hide move the dialog to 5 above and 5 below
	/// this value, not relative to its current position.
	/// </summary>
	Vector3 checkListDialogOldPosition;
	
	public GameObject objectiveCheck;
	
	/// <summary>
	/// Points at whichever of Truck1 to Truck4 Start activates. The audio, pause, pitch and physics
	/// code all act on this reference.
	/// </summary>
	public GameObject Truck;
    public GameObject Truck1;
    public GameObject Truck2;
    public GameObject Truck3;
    public GameObject Truck4;
    public GameObject TruckLights1;
	public GameObject TruckLights2;
	public GameObject TruckLights3;
	public GameObject TruckLights4;
	/// <summary>
	/// Lights object of the selected truck, switched on and off by lightFunction.
	/// </summary>
	public GameObject SelectedTruckLights;
	public GameObject OutSideCamera;
    public GameObject mapCamera;
    
    private int selectedTruck = 1;
    
	/// <summary>
	/// Set by pauseFunction and cleared by resumeFunction. While it is true, gameCalculation stops
	/// counting mytime down.
	/// </summary>
	public bool isPause;
	public bool insideCamera = true;
	
	/// <summary>
	/// Seconds elapsed since the level began, totalTime minus mytime. setPrefrences saves it,
	/// truncated, as the Time preference.
	/// </summary>
	public float lapsetime;
	
	/// <summary>
	/// Seconds remaining. setLevelValues seeds it per level and gameCalculation subtracts
	/// Time.deltaTime on each unpaused frame.
	/// </summary>
	public float mytime ;
	/// <summary>
	/// Fraction of time left, written to the time bar's x scale every frame. A value of 0 or below
	/// means time is up.
	/// </summary>
	public float timeBarValue;
	public float totalTime ;
	public int lifes ;
	/// <summary>
	/// Gear state changed by the gear button. 1 and -1 alternate, and 0 also moves to 1.
	/// </summary>
	public float direction = 1f;
	public static bool isuserstart ;
	/// <summary>
	/// In the toggle in lightFunction, 0 means lights on and 1 means off.
	/// </summary>
	int isLightOff;
	
	
	public bool gameOver = false;
	public static float outsideCamHeight = 2.0f;
	
	
	public bool startPosition = false;
	public bool endPosition = false;
	public bool gasStation = false;
	public bool repairShop =false;
	public bool sleepStation = false;
	/// <summary>
	/// Reward tier chosen from timeBarValue each frame and saved by setPrefrences.
	/// </summary>
	public int earning;
	
	public AudioClip hornClip; 
	public AudioClip breakClip;
	public AudioClip busStartClip; 
	public AudioClip busSoundClip;
	public AudioClip crashSoundClip;
	public AudioClip lightSoundClip;
	public AudioClip bumpClip;
	public AudioClip ringCollectionClip;
	
	/// <summary>
	/// Audio sources added to the chosen truck in Start. mAudioSource2 carries every one-shot
	/// effect, and stopHorn stops it.
	/// </summary>
	AudioSource mAudioSource;
	AudioSource mAudioSource1;
	AudioSource mAudioSource2;
		
	bool checkListDialogeShown;
	
	public VehicleControl vControl;
	
	public Timer startTimer;
	public Timer endTimer;
	public Timer hornTimer;
	/// <summary>
	/// Latch that limits how often playBreakSound can fire. hornTimer clears it.
	/// </summary>
	private bool isBrakeApplied;
	
	
	public TargetObjectives tObjectives;
	
	RaycastHit hit;
	Ray myRay;
	Ray ray;
	Touch touch;
	private bool raceIsOn=false;
	
	void OnApplicationQuit() {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}	
	private GameObject lifeAndTimeBar;
	/// <summary>
	/// Latch that lets consumeLife take one life at a time. A hit clears it; it is set again when
	/// the life counter's pulse ends, at once on Level_0, or on resume.
	/// </summary>
	private bool consumeLifeFlag;
	private float timebarOffsetx;
	/// <summary>
	/// Grows while the objectives report achieved. At 10 or more, Update loads the Game Over scene.
	/// </summary>
	private double delayTimer;
	/// <summary>
	/// Records whether OutSideCamera was active when truckStartAnimation hid it, so
	/// enableStartObjects restores it only if it was on.
	/// </summary>
	private bool outSideCamera;
	
	public GameObject carController;
//----------------------------------------------	
	void Awake() {
        // Controls start hidden, and ControlsEnable shows them three seconds later, in step with
        // TOss releasing the truck.
        controls.SetActive(false);
		// Timer durations are in seconds. startTimer restores the truck and HUD, endTimer leads to
		// the Game Over scene, and hornTimer clears the brake-sound latch.
		startTimer = new Timer();
		startTimer.SetTimeDuration(4.0f);
		
		endTimer = new Timer();
		endTimer.SetTimeDuration(4.0f);	
		
		hornTimer = new Timer();
		hornTimer.SetTimeDuration(2.0f);
	}
//----------------------------------------------	
	// Use this for initialization
	void Start () {
		
		Debug.Log ("Hud Camera Script");
		
		Debug.Log("Level start " + PlayerPrefs.GetInt("Level"));
		// setLevelValues must run before totalTime is taken, because totalTime is the divisor for
		// the time-bar fraction.
		setLevelValues();
		totalTime=mytime;
        // Holds the bar's initial x scale until gameCalculation overwrites it with the time
        // fraction on its first unpaused frame.
        timeBarValue = timeBar.transform.localScale.x;
        Debug.Log("Time Bar value " + timeBarValue);
		consumeLifeFlag=true;
		gameOver = false;
        // After 3 seconds the chosen truck becomes physics-driven.
        Invoke("TOss",3f);
        // Random.Range with int arguments excludes the upper bound, so the stored Truck value is
        // 1, 2 or 3 here. The chain below activates the matching truck and lights.
        int randomNumber = UnityEngine.Random.Range (0, 3);
        PlayerPrefs.SetInt("Truck",randomNumber+1);
        selectedTruck = PlayerPrefs.GetInt("Truck");
        if(selectedTruck == 1)
        {
            Truck1.SetActive(true);
            Truck = Truck1;
            SelectedTruckLights = TruckLights1;
        }
        else if(selectedTruck == 2)
        {
            Truck2.SetActive(true);
            Truck = Truck2;
            SelectedTruckLights = TruckLights2;
        }
        else if(selectedTruck == 3)
        {
            Truck3.SetActive(true);
            Truck = Truck3;
            SelectedTruckLights = TruckLights3;
        }
        else if(selectedTruck == 4)
        {
            Truck4.SetActive(true);
            Truck = Truck4;
            SelectedTruckLights = TruckLights4;
        }
		// Read from whichever truck the chain selected. If no branch matched, Truck keeps its
		// inspector value.
		vControl = Truck.transform.GetComponent<VehicleControl>() ;
		
		//---------Audio Source Creattion----//
		 mAudioSource2=Truck.AddComponent<AudioSource>();
		 mAudioSource=Truck.AddComponent<AudioSource>();
		//---------Audio Source Creattion----//
		
        levelStrip.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/LevelSelection/Levels Text/l"+PlayerPrefs.GetInt("Level"), typeof(Sprite));
		// The level banner slides to x 0 over one second after a one-second delay. A second tween,
		// delayed two seconds, then slides it off to x -8, so it sits centred only briefly.
		iTween.MoveTo(levelStrip, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "delay",1f));
		iTween.MoveTo(levelStrip, iTween.Hash("x", -8f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f, "delay",2f));
		// When the progress bar animation raises its finished event, progressbarFinished resolves
		// the marker held in hitObject.
		progressBar.GetComponent<AnimationEventsScript>().progressBarFinished_Event+= progressbarFinished;		
		lifeAndTimeBar = GameObject.Find("life and time");
		
		// Hiding the life and time bar on Level_0 also stops the countdown, since gameCalculation
		// subtracts time only while that object is active.
		if(Application.loadedLevelName == "Level_0")
		{
		lifeAndTimeBar.SetActive(false);
		}

        StartCoroutine(ControlsEnable());
        SetObjectiveText(PlayerPrefs.GetInt("Level"));
        // Reports a progression start to GameAnalytics, with the level number as a string.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, PlayerPrefs.GetInt("Level").ToString());
	}
    #region Control-Objects-Enableing
    private IEnumerator ControlsEnable()
    {
        // WaitForSeconds follows scaled time, so a pause with timeScale 0 delays this reveal.
        yield return new WaitForSeconds(3);
        controls.SetActive(true);

    }
#endregion 
   
    public void TOss()
    {
        // Turning off isKinematic hands the truck to the physics engine. pauseFunction and
        // resumeFunction flip the same flag.
        Truck.GetComponent<Rigidbody>().isKinematic = false;
    }
//----------------------------------------------	
	void Update () {	
		// Cleared each frame, so the flag holds only when checkLevelCompleteFlags, inside
		// gameCalculation, finds the target achieved this frame.
		loadNextLevelAfterDelay = false;
		//---------Game Calulation begain----//
		gameCalculation();
		
		//-------- If Level have completed---///
		if(loadNextLevelAfterDelay){
			// Adds 0.1 plus the frame time on each frame, so the delay is counted mostly in
			// frames. At 60 frames per second each frame adds about 0.117, and 10 is reached after
			// roughly 86 frames, about 1.4 seconds.
			delayTimer+=0.1+Time.deltaTime;
			}
		
		if ( delayTimer >= 10) {
            Debug.Log("Load Game Over");
            Application.LoadLevel ("Game Over");
			}
		
		if (hornTimer != null) {			
				// Each timer is stopped as soon as Toggle returns true, and then its action runs.
				if(hornTimer.Toggle()) {
					hornTimer.Stop();
					isBrakeApplied=false;
				}			
		}
		
		if (startTimer != null) {
			// Brings back the truck, the HUD and, if it was on, the outside camera that
			// truckStartAnimation hid.
			if(startTimer.Toggle()) {
				startTimer.Stop();
				enableStartObjects(true);
			}
		}
		
		if (endTimer != null) {					
				// animateTruckForEnd loads the Game Over scene.
				if(endTimer.Toggle()) {
					endTimer.Stop();
					animateTruckForEnd();	
				}				
		}
		
		//---------Handling touchs on hud items begain----//
		for (int i = 0; i<Input.touchCount; i++ ) { 
			// Each touch is cast from HudCamera. A press swaps button sprites to their held state,
			// and a release restores them and steps the gear.
			touch = Input.GetTouch(i);			
			ray = HudCamera.ScreenPointToRay (touch.position);
			
			if (Physics.Raycast(ray,out hit)) {
				if(touch.phase == TouchPhase.Began) {
					touchBegainFunctions(hit);				   
				}				
				if(touch.phase == TouchPhase.Ended) { 
					touchEndFunctions(hit);
				}			
			} 	
		}
		
		// The ray is rebuilt every frame, but the cast only matters on a frame where mouse button
		// 0 is released.
		myRay = HudCamera.ScreenPointToRay (Input.mousePosition);
		//---------Handling mouse clicks on hud items begain----//
		if (Physics.Raycast(myRay,out hit)) {
			// Mouse release triggers pause, light and resume buttons.
			if(Input.GetMouseButtonUp(0)) { 
				BtnFunctions(hit);
			}	
		} 	
		
		//---------Calculating Time bar value and updating life number begain----//
		timeBar.transform.localScale = new Vector3(timeBarValue,1,1);
		
		// Concatenating with string.Empty turns the life count into text, which is rewritten every
		// frame.
		lifesNumber.transform.GetComponent<TextMesh>().text = string.Empty+lifes;
		
	}
	
	//----------------------------------------------
	void touchBegainFunctions(RaycastHit mhit) {
		// Holding race swaps to the pressed sprite and sets raceIsOn, which gameCalculation uses
		// to raise the engine pitch.
		if(mhit.collider.gameObject==raceButton.gameObject) {
			raceButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/Race1", typeof(Sprite));
			raceIsOn=true; 
		}
		
		// Brake clears raceIsOn, so the pitch starts falling.
		if(mhit.collider.gameObject==breakButton.gameObject) {
            raceIsOn = false;
			breakButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/Break1", typeof(Sprite));
		}
		
		if(mhit.collider.gameObject==nitroButton.gameObject) {
			nitroButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/nos2", typeof(Sprite));
		}
	}
	
	//----------------------------------------------
	void touchEndFunctions(RaycastHit mhit){
		
		// Reads the hit field, which Update filled with the same raycast passed in as mhit. From 1
		// the gear goes to -1 with the Gear3 sprite; from -1 or 0 it goes back to 1 with Gear1.
		if(hit.collider.gameObject==gearButton.gameObject){
			if(direction==0) {
				gearButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/Gear1", typeof(Sprite));
				direction = 1;
			}else if(direction==1) {
				gearButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/Gear3", typeof(Sprite));
				direction = -1;
			} else if(direction==-1) {
				gearButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/Gear1", typeof(Sprite));
				direction = 1;
			}			
		}
        // Any touch release on a collider clears raceIsOn, whichever button was hit.
        raceIsOn = false;
		if(hit.collider.gameObject==raceButton.gameObject){
			raceButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/Race", typeof(Sprite));
		}
		
		if(hit.collider.gameObject==breakButton.gameObject) {
			breakButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/Break", typeof(Sprite));
		}
		
		// The nitro sprite is reset on every release, whatever collider was hit.
		nitroButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/nos1", typeof(Sprite));
	}
	/// <summary>
	/// Marker currently being processed by the progress bar. While it is non-null, showProgressBar
	/// ignores new markers, until hideProgressBar clears it.
	/// </summary>
	GameObject hitObject;
	
	//----------------------------------------------
	void BtnFunctions(RaycastHit mhit) {
		// Each button test is independent, so a single hit is compared against every button.
		if(mhit.collider.gameObject==pauseButton.gameObject) {
					pauseFunction();
		}
		
		if(mhit.collider.gameObject==lightButton.gameObject) {
					lightFunction();
		}
		
		//---------------------Pause Buttons Handling--------------------//
		
		
		if(mhit.collider.gameObject==pauseResumeButton.gameObject) {
			Debug.Log("Resumed");
			resumeFunction();
		}
		
		if(mhit.collider.gameObject==pauseMainMenuButton.gameObject) {
			// timeScale is global and is not reset by a scene load. pauseFunction set it to 0, so
			// it must go back to 1 before leaving.
			Time.timeScale=1;
			Application.LoadLevel("Main Menu");
		}
		
		if(mhit.collider.gameObject==pauseRestartButton.gameObject) {
			Time.timeScale=1;
			// Restart always loads Level_1 by name, whatever the current level.
			Application.LoadLevel("Level_1");
		}
		
		//---------------------Pause Buttons Handling--------------------//
	}
	//----------------------------------------------
	//this is to check if all objectives  has  been accomplished or not  by the player
	public void gameCalculation() {
		
		// Runs first, so the objective flag is current for this frame's check in Update.
		checkLevelCompleteFlags();
		
		if ((!isPause) && (lifeAndTimeBar!=null) && (lifeAndTimeBar.activeSelf)) {
			// Example: with totalTime 155 and mytime 77.5, lapsetime is 77.5 and timeBarValue is
			// about 0.5.
			mytime = mytime - Time.deltaTime;						
			lapsetime = totalTime-mytime;
			
			if(!gameOver) {				
				// Once gameOver is set, timeBarValue stops changing, and so does the earning tier.
				timeBarValue = (mytime-Time.deltaTime)/totalTime;
			}
			
		}
		// Time-up and crash both store zero earning and time, plus a reason under the GameOver
		// key, before loading the Game Over scene.
		if (timeBarValue <= 0) {
			gameOver = true;
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt("Time",0);
			PlayerPrefs.SetString("GameOver","TimeUp");
			Application.LoadLevel ("Game Over");
			
		}
		if (lifes <= 0) {
			gameOver = true;			
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt("Time",0);
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel ("Game Over");
		}
		
		// Tiers are tested in order, and the later test wins at a shared boundary: exactly 0.5
		// ends at 120 and exactly 0.3 ends at 90. Above 0.8 gives 200, and a value below 0 matches
		// no tier and leaves earning unchanged.
		if ((timeBarValue <= 0.8)&&(timeBarValue >= 0.50)) {
			earning = 150;
		}
		if ((timeBarValue <= 0.5)&&(timeBarValue >= 0.30)) {
			earning = 120;
		}	
		if ((timeBarValue <= 0.30)&&(timeBarValue >= 0.00)) {
			earning = 90;
		} else if (timeBarValue > 0.8) {
			earning = 200;
		}
		
		// Pitch moves 0.01 per frame, rising to just over 3 while race is held and falling toward
		// 1 otherwise. At 60 frames per second, a full climb from 1 takes about 3.3 seconds.
		if ((raceIsOn) && (Truck.GetComponent<AudioSource>().pitch <= 3.0f)) {
			Truck.GetComponent<AudioSource>().pitch += 0.01f;
		}if ((!raceIsOn) && (Truck.GetComponent<AudioSource>().pitch > 1.0f)) {
			Truck.GetComponent<AudioSource>().pitch -= 0.01f;
		}
	}
	//----------------------------------------------_setPrefrences
    //
    // this is to pass the values into the  main game scene to explain the status of  game
	public void setPrefrences() {
		// Stores the current earning tier and the elapsed seconds truncated to an int, and marks
		// the outcome as LevelComplete.
		PlayerPrefs.SetInt("Earning", earning);		
		PlayerPrefs.SetInt("Time", (int)lapsetime);
        
		PlayerPrefs.SetString("GameOver","LevelComplete");
		
		
	}
	//----------------------------------------------	
	public void loadNextLevel() {
	  Application.LoadLevel ("Game Over");
	}

//------------------------------------------------
    public void truckStartAnimation()
    {
        startTimer.StartTimer();
        // The outside camera's state must be captured before enableStartObjects(false) hides it.
        outSideCamera = OutSideCamera.activeSelf;
        enableStartObjects(false);
        
    }

//------------------------------------------------	
	public void enableStartObjects(Boolean enable) {
		// Restores the outside camera only if it was active when truckStartAnimation ran.
		// outSideCamera stays false until that method runs.
		Truck.SetActive(enable);
		if (outSideCamera) {
			OutSideCamera.SetActive(enable);
		}
		
		hudObj.SetActive(enable);
	}
//------------------------------------------------	
	public void animateTruckForEnd() {
		loadNextLevel();
	}
//------------------------------------------------	
	public void animateTruck() {
        // Hides every view, camera and truck and saves the results. endTimer then has Update load
        // Game Over four seconds later.
        OutSideCamera.SetActive(false);
        insideView.SetActive(false);
		outsideView.SetActive(false);
		insideCamera = false;
		
		HudCamera.enabled = false;
		hudObj.SetActive(false);
        Truck1.SetActive(false);
        Truck2.SetActive(false);
        Truck3.SetActive(false);
        Truck4.SetActive(false);
        setPrefrences();
        endTimer.StartTimer();
	}

    /// <summary>
    /// Performs the same steps as animateTruck. show2UnloadingDialog reaches it for the
    /// endPosition2 marker.
    /// </summary>
    public void animate2Truck()
    {
        OutSideCamera.SetActive(false);
        insideView.SetActive(false);
        outsideView.SetActive(false);
        insideCamera = false;

        HudCamera.enabled = false;
        hudObj.SetActive(false);
        Truck1.SetActive(false);
        Truck2.SetActive(false);
        Truck3.SetActive(false);
        Truck4.SetActive(false);
        setPrefrences();
        endTimer.StartTimer();
    }

	//------------------------------------------------
	
	bool loadNextLevelAfterDelay=false;
	
	
	
	public void checkLevelCompleteFlags() {
		
		// Copies the objective flag each frame and re-saves results while it holds, so the stored
		// earning and time follow the latest values until the delayed scene load.
		loadNextLevelAfterDelay=tObjectives.isTargetAchieved;
		if(loadNextLevelAfterDelay){
			
			setPrefrences();
			
		}
	}
	
	
	
	//--------------SOUND FUNCTIONS BEGAIN ---------------------//

	public void playHorn () {
		// PlayOneShot lets effects overlap on the same source without replacing its clip.
		mAudioSource2.PlayOneShot(hornClip);
	}
	
	public void playCrashSound () {
		mAudioSource2.PlayOneShot(crashSoundClip);

	}
	
	public void playLightSound () {
		mAudioSource2.PlayOneShot(lightSoundClip);
	}
	
	
	//--------------SOUND FUNCTIONS END-------------------------//	
	
    public void playRingCollectionSound()
    {
        mAudioSource2.PlayOneShot(ringCollectionClip);
    }
	
	//--------------SOUND FUNCTIONS BEGAIN ---------------------//
	
	public void stopHorn () {
		// Stops everything on mAudioSource2, including brake, crash and light one-shots, not only
		// the horn.
		mAudioSource2.Stop();
	}
	public void playBusStart () {
		// Sets the looping engine clip on the source returned by GetComponent, the same lookup
		// that gameCalculation uses for pitch.
		Truck.GetComponent<AudioSource>().clip = busSoundClip;
		Truck.GetComponent<AudioSource>().loop = true;
		Truck.GetComponent<AudioSource>().Play();
	}

	//--------------BREAK SOUND FUNCTIONS-------------------//
	public void playBreakSound () {
		
		// Ignores calls while the latch is set. hornTimer clears it in Update two seconds after an
		// accepted call, so the brake sound starts at most once per two-second window.
		if(isBrakeApplied) {
			return;
		}
		
		isBrakeApplied =true;
		
		mAudioSource2.PlayOneShot(breakClip);
		hornTimer.StartTimer();		
	}
	
	public void playBusSound () {
		Truck.GetComponent<AudioSource>().Play();
    }

	public void stopBusSound () {
		Truck.GetComponent<AudioSource>().Stop();
	}
	
	//--------------SOUND FUNCTIONS END-------------------------//
	public void consumeLife () {
		// Only one life is taken per latch cycle, and crash calls during the pulse are ignored.
		if (consumeLifeFlag) {
			playCrashSound ();
			lifes = lifes - 1;
			Debug.Log ("life number" + lifes);
			consumeLifeFlag = false;
	
			// The four tweens pulse the counter between scales 0.2 and 0.1, starting at 0, 0.3,
			// 0.6 and 0.9 seconds. The last one's oncomplete re-arms the latch about 1.2 seconds
			// after the hit.
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.2f, "y",0.2f ,  "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time",0.3f ));
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.1f, "y",0.1f ,  "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time",0.3f,"delay",0.3f ));
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.2f, "y",0.2f ,  "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time",0.3f, "delay",0.6f ));
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.1f, "y",0.1f ,  "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time",0.3f , "delay",0.9f , "oncomplete", "setConsumeLifeFlag", "oncompletetarget", gameObject));
			
			// On Level_0 the latch is re-armed at once, so every call costs a life.
			if(Application.loadedLevelName == "Level_0")	
			{
				setConsumeLifeFlag();
			}
		}
	}
	//---------------------------------------------
	//---SETTING COLLIDE LIFE FLAG------//
	//---------------------------------------------
	public void setConsumeLifeFlag() {
		consumeLifeFlag = true;
	}
	//---------------------------------------------
	//-------------BUTTONS FUNCTIONS BEGAIN----------------//	
	//-----------Start Function Began--------------------//
	private void startFunction() {
		playBusStart();
		playBusSound();
	}
	//--------------------------------------------
	//-------------Pause Function Began --------------------//
	//-------------------------------
	//all the game objects and audios are stopped and dim-Dialog with pause and resume buttons shown
	public void pauseFunction() {
        Debug.Log("Paused");
		// timeScale 0 makes Time.deltaTime read 0, which halts the countdown and iTween tweens
		// that follow scaled time. The truck is also made kinematic, so physics holds it in place.
		Time.timeScale = 0;
		Truck.GetComponent<Rigidbody>().isKinematic = true;
		OutSideCamera.GetComponent<SimpleSmoothFollow>().enabled = false;
		Truck.GetComponent<AudioSource>().enabled = false;
		isPause = true;
		hudObj.SetActive(false);
		pauseMenu.SetActive(true);
		
		// An open checklist is sent back down while pausing; its tween waits for timeScale to
		// return.
		if(checkListDialogeShown)
		hideCheckListDialog();
	}
	//--------------------------------------------
	//-------------Resume Function Began --------------------//
	//------------------------------
	// inittially,pausefunction has been applied and to resume normal functions, this function should call
	public void resumeFunction() {
		Debug.Log("Resumed");
		Time.timeScale=1;
		Truck.GetComponent<Rigidbody>().isKinematic = false;
		OutSideCamera.GetComponent<SimpleSmoothFollow>().enabled = true;
		isPause = false;
		Truck.GetComponent<AudioSource>().enabled = true;
		hudObj.SetActive(true);
		pauseMenu.SetActive(false);
		
		// Re-arming the life latch here covers a pulse whose oncomplete has not yet run.
		setConsumeLifeFlag();
		
	}
	//-----------Switch Camera Function Began--------------------//
	//-------------------------------
	// toggles between the outside camera view and the inside view
	public void switchCameraFunction() {
		
		// Each call flips insideCamera and shows the matching view icon, with OutSideCamera on
		// only for the outside view.
		if(insideCamera) {
			OutSideCamera.SetActive(true);
			insideView.SetActive(false);
			outsideView.SetActive(true);
			insideCamera = false;
		} else {
			OutSideCamera.SetActive(false);
			outsideView.SetActive(false);
			insideView.SetActive(true);
			insideCamera = true;
		}		
		
	}
		
	//------------Light Function Began------------------------//
	//---------------------------------------------------//
	// purely to set truck-lights activate and disactivate by clicking lights button.Here also,there's a sound applied.
	public void lightFunction() {
		
		playLightSound();
		
			// isLightOff starts at 0, so the first press takes the else branch and switches the
			// lights off. After that each press alternates.
			if (isLightOff==1) {
				lightButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/HeadlightOn", typeof(Sprite));
				SelectedTruckLights.SetActive(true);
				isLightOff=0;
			} else {
				lightButton.GetComponent<SpriteRenderer>().sprite =  (Sprite) Resources.Load ("2D/GamePlay/HeadlightOff", typeof(Sprite));
				SelectedTruckLights.SetActive(false);
				isLightOff=1;
			}
	}
	
	//--------------------------------------------
	// Show and Hide Dialogs
	//--------------------------------------------
	// various  dialogs are created to show  the player the status of game and objectives
	
	public void showLoadingDialog() {
		// Raises the dialog by 5 units. Its oncomplete starts the chain hideObjectiveBar,
		// showNextObjective, hideNextObjective, resetObjective, which also advances
		// LevelController to the next objective.
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/Loading",typeof(Sprite));
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
	}
	
	
	/// <summary>
	/// Performs the same steps as showLoadingDialog.
	/// </summary>
	public void showStartDialog1() {
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/Loading",typeof(Sprite));
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
	}
	
	
	/// <summary>
	/// Unlike the show1 and show2 variants, this goes to animateTruckForEnd, which loads the Game
	/// Over scene without calling setPrefrences or waiting on endTimer.
	/// </summary>
	public void showUnloadingDialog() {
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/Unloading",typeof(Sprite));
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
		
		showCheckListDialog();
		Debug.Log ("animating truck and then loading next scene in 15 seconds");
		animateTruckForEnd();
	}
	/// <summary>
	/// Runs animateTruck, which saves results and starts the four-second endTimer.
	/// </summary>
	public void show1UnloadingDialog() {
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/Unloading",typeof(Sprite));
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
		Debug.Log ("animating truck and then loading next scene in 15 seconds");
		animateTruck();
	}
    public void show2UnloadingDialog()
    {
        objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/Unloading", typeof(Sprite));
        iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
        Debug.Log("animating truck and then loading next scene in 15 seconds");
        animate2Truck();
    }
	
	/// <summary>
	/// The gas, sleeping and repair dialogs differ only in sprite. Each also slides the checklist
	/// up after a 3.5-second delay.
	/// </summary>
	public void showGasStationDialog() {
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/GasStation",typeof(Sprite));
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
		showCheckListDialog();
	}
	
	public void showSleepingDialog() {
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/SleepingPoint",typeof(Sprite));
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
		showCheckListDialog();
	}
	
	public void showRepairDialog() {
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/RepairShop",typeof(Sprite));
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
		showCheckListDialog();
	}
	
	/// <summary>
	/// Moves the dialog back down after a one-second pause. Its completion shows the next
	/// objective, so every dialog that ends here advances LevelController once.
	/// </summary>
	public void hideObjectiveBar() {
		objectiveCheck.SetActive(false);
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y - 5, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f, "delay", 1f ,"oncomplete", "showNextObjective", "oncompletetarget", gameObject));
	}
	
	public void showCheckListDialog() {
		// The checklist rises after 3.5 seconds, and its oncomplete at once schedules the slide
		// down, which itself waits one second.
		iTween.MoveTo(checkListDialog,iTween.Hash("y", checkListDialogOldPosition.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "delay", 3.5f, "time", 1f, "oncomplete", "hideCheckListDialog", "oncompletetarget", gameObject));
		checkListDialogeShown = true;
	}
	
	public void hideCheckListDialog() {
		// Clearing the flag first keeps pauseFunction from starting a second hide.
		checkListDialogeShown = false;
		// On completion, hideDetectedObject deactivates whatever hitObject holds at that moment.
		iTween.MoveTo(checkListDialog,iTween.Hash("y", checkListDialogOldPosition.y - 5, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f, "delay", 1f ,"oncomplete", "hideDetectedObject", "oncompletetarget", gameObject));
		
	}
	
	public void hideDetectedObject() {
		if(hitObject!=null)
		{
			hitObject.SetActive(false);
		}
	}
	
	
	public void showProgressBar(GameObject hit) {
		Debug.Log ("showProgressBar");
		// Accepts a marker only when none is in progress. Later calls are dropped until
		// hideProgressBar clears hitObject.
		if (hitObject == null) {
			progressBar.SetActive(true);
			progressBar.GetComponent<Animation>().Play("ShowProgress");
			hitObject = hit;
			Debug.Log ("fab.... ");
		}
	}
	
	public void showObjectiveComplete() {
		objectiveCheck.SetActive(true);
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideObjectiveBar", "oncompletetarget", gameObject));
	}
	
	
	public void showNextObjective() {
		// Needs a LevelController in the scene. enableNextObjective is called before getNextText
		// reads the text shown on the dialog.
		LevelController levelController = FindObjectOfType<LevelController>();
		levelController.enableNextObjective();
		objectiveDialog.transform.GetChild(0).GetComponent<TextMesh>().text = levelController.getNextText();
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "oncomplete", "hideNextObjective", "oncompletetarget", gameObject));
	}
	
	public void hideNextObjective() {
		iTween.MoveTo(objectiveDialog,iTween.Hash("y", objectiveDialog.transform.position.y - 5, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f ,"oncomplete", "resetObjective", "oncompletetarget", gameObject));
	}
	
	public void resetObjective () {
		// Restores the generic objective sprite and caption for the next time the dialog rises.
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Dialogs/objective", typeof(Sprite));
		objectiveDialog.transform.GetChild(0).GetComponent<TextMesh>().text = "Current Objective Achieved";
	}
	//
	public void progressbarFinished(GameObject sender) {
		// Each tag is tested separately, with no else. Every matching branch deactivates the
		// marker and sets its flag, and hideProgressBar then clears hitObject whatever the tag.
		if(hitObject.tag == "startPosition")
		{
			startPosition = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		if(hitObject.tag == "startPosition1")
		{Debug.Log("Start Position 1 hit");
			startPosition = true;
			hitObject.SetActive(false);
			truckStartAnimation();
		}
		if(hitObject.tag == "endPosition")
		{Debug.Log("Ending tag hit");
			endPosition = true;
			hitObject.SetActive(false);
			// Saves results and loads Game Over straight away, without the endTimer delay.
			setPrefrences();
			animateTruckForEnd();
		}
		if(hitObject.tag == "endPosition1")
        {Debug.Log("Ending tag 1 hit");
			endPosition = true;
			hitObject.SetActive(false);
            
            show1UnloadingDialog();
		}
        if (hitObject.tag == "endPosition2")
        {Debug.Log("Ending tag 2 hit");
            endPosition = true;
            hitObject.SetActive(false);

            show2UnloadingDialog();
        }
		
		if(hitObject.tag == "gasStation")
		{
			gasStation = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		
		if(hitObject.tag == "repairShop")
		{
			repairShop = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		
		if(hitObject.tag == "sleepingPosition")
		{
			sleepStation = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		
		hideProgressBar();
	}
	
	public void hideProgressBar() {
		progressBar.SetActive(false);
		progressBar.GetComponent<Animation>().Stop();
		hitObject = null;
	}
	
	
	private void setLevelValues() {
		// Levels 0 to 15 set the time in seconds and the lives; any other level keeps the
		// inspector values. For example, level 1 gets 155 seconds and 6 lives.
		switch (PlayerPrefs.GetInt("Level")) {
		case 0:
			mytime=400;
			lifes=1000;		
			break;
		case 1:
			mytime=155;
			lifes=6;	
			break;
		case 2:
			mytime=165;
			lifes=6;
			break;
		case 3:
			mytime=175;
			lifes=5;
			break;
		case 4:
			mytime=190;
			lifes=5;
			break;
		case 5:
			mytime=190;
			lifes=5;
			break;
		case 6:
			mytime=200;
			lifes=4;
			break;
		case 7:
			mytime=220;
			lifes=4;
			break;
		case 8:
			mytime=220;
			lifes=4;
			break;
		case 9:
			mytime=220;
			lifes=4;
			break;
		case 10:
			mytime=230;
			lifes=3;
			break;
        case 11:
            mytime = 150;
            lifes = 3;
            break;
        case 12:
            mytime = 180;
            lifes = 3;
            break;
        case 13:
            mytime = 180;
            lifes = 2;
            break;
        case 14:
            mytime = 200;
            lifes = 2;
            break;
        case 15:
            mytime = 200;
            lifes = 2;
            break;
        }
	}
	
	//----------------------------------------------	
	Way_Points[] trafficWayPoints;
	
	/// <summary>
	/// Text filled once in Start by SetObjectiveText with the current level's goal.
	/// </summary>
	public TextMesh objectiveTextpause;
    public GameObject controls;
	void SetObjectiveText(int levelID)
	{
		// Levels 1 to 10 have their own text. Every other level, including 0, shows Default.
		switch(levelID)
		{
		case 1:
            
            objectiveTextpause.text = "Drive And Park Vehicle.";
            break;
           
        case 2:
			objectiveTextpause.text = "Drive to the Shopping Mall,\ntake goods to destination";
			break;
		case 3:
			objectiveTextpause.text = "Drive the truck\nrefill the fuel.";
			break;
        case 4:
			objectiveTextpause.text = "Repair The Vehicle take goods to \nShopping Mall";
			break;
		case 5:
			objectiveTextpause.text = "Refuel The Vehicle \n Deliver Goods to Shopping Mall";
			break;
        case 6:
			objectiveTextpause.text = "Take Medicines from Hospital \n go to Destination Deliver It ";
			break;
        case 7:
			objectiveTextpause.text = "Refuel The Vehicle \ntake goods from Shopping Mall \n Deliver To destination";
			break;
		case 8:
			objectiveTextpause.text = "Drive to Fuel Station\nTake Medicines from Hospital\nDeliver to Destination";
			break;
		case 9:
			objectiveTextpause.text = "Drive to Shopping Mall\n Drop it to Destination\n Repair the Vehicle";
			break;
		case 10:
			objectiveTextpause.text = "Repair the Vehicle\nRefuel the Vehicle\nCollect Consignment";
			break;
		
		
		default:
            objectiveTextpause.text = "Default";
			break;
		}
	}
	
}
