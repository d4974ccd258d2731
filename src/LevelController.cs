/*
 * Runs one level as a sequence of waypoints. Start treats each child of this object as a level and
 * hides them all. initLevels then shows the level for the saved "Level" number, which is 1-based,
 * so level 3 is child 2. It collects that level's active children, other than StartPosition, as
 * waypoints and shows only the first. Other code moves through them with enableNextObjective and
 * reads them with getCurrentWaypoint, while initTexts picks the objective lines that getNextText
 * steps through. Every frame the five objective flags are copied from the HUD camera's
 * HudCameraScript.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
    public bool isFuelComplete = false ;
    public bool isRepairDone   = false ;
    public bool isSleepDone    = false ;
    public bool isStartDone    = false ;
    public bool isEndDone      = false ;

    private string[] texts ;
    private int textArrayLength;
    /// <summary>
    /// Starts at -1 so that the first getNextText call, which pre-increments, returns texts[0].
    /// </summary>
    private int currentTextIndex =-1;


    public bool isComplete = false ;
    /// <summary>
    /// Counts the collected waypoints, and while initLevels runs it is also the next free slot in
    /// wayPoints.
    /// </summary>
    private int waypointsLength =0;
    public int waypointIndex ;
    private GameObject[] wayPoints ;

    public bool [] loadingLevels ;
    public Transform[] truckLocations;
    public GameObject[] levels;
    public GameObject[][] levelDetails;
    public string[][] levelTexts;
    public GameObject[] trucks ;
    public GameObject hudCamera;


    public  int currentLevel =0;

    private bool firstTimeSet;
    private Transform endStop;

    void Awake()
    {
        // Awake runs before any Start, so currentLevel holds the saved value even for components
        // whose Start runs before this one's.
        currentLevel = PlayerPrefs.GetInt ("Level");
    }

    // Use this for initialization
    void Start()
    {
        // Levels are this object's children in hierarchy order; all are hidden here so that
        // initLevels can show only the current one.
        levels = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            levels [i] = this.transform.GetChild(i).gameObject;
            levels [i].SetActive (false);
        }

        firstTimeSet = false;
        currentLevel = PlayerPrefs.GetInt ("Level");

        // initLevels must come after the hide loop, which would otherwise undo its
        // SetActive(true). It needs currentLevel within 1..levels.Length because it indexes
        // levels[currentLevel-1].
        initLevels ();
        initTexts ();

        Transform start = levels [currentLevel-1].transform.Find ("StartPosition");

        Debug.Log("" + loadingLevels[currentLevel-1]);

    }

    // Update is called once per frame
    void Update()
    {
        // The objective flags are pulled from the HUD each frame rather than pushed into this
        // class.
        activateEndStop ();

        // enableNextObjective stops at waypointsLength-1, so this test passes only once other code
        // sets the public waypointIndex to waypointsLength or more.
        if(waypointIndex >= waypointsLength)
        {
            isComplete=true;
        }
    }

    public void initLevels()
    {
        levels[currentLevel-1].SetActive(true);

        // Sized for every child except one, the StartPosition child. Inactive children are
        // skipped, so trailing slots may stay null and waypointsLength can be less than the array
        // length.
        wayPoints = new GameObject[levels[currentLevel-1].transform.childCount-1];

        for (int i = 0; i < levels[currentLevel-1].transform.childCount; i++)
        {
            if(levels[currentLevel-1].transform.GetChild(i).name!="StartPosition")
            {
                // Only children already active in the scene become waypoints, and each is then
                // hidden until its turn. For example, StartPosition plus active A and B and
                // inactive C gives wayPoints {A, B, null} and waypointsLength 2.
                if(levels[currentLevel-1].transform.GetChild(i).gameObject.activeSelf){
                    wayPoints[waypointsLength] = levels[currentLevel-1].transform.GetChild(i).gameObject;
                    wayPoints[waypointsLength++].SetActive(false);
                }
            }
        }

        Debug.Log("Way Point Length = "+waypointsLength);

        waypointIndex=0;

        // Shows only the first waypoint; enableNextObjective reveals the later ones.
        wayPoints [waypointIndex].SetActive (true);
    }

    public void activateEndStop()
    {
        // Requires hudCamera to carry a HudCameraScript, and the lookup is repeated on every call.
        HudCameraScript hud = hudCamera.GetComponent<HudCameraScript>();
        isStartDone = hud.startPosition;
        isFuelComplete = hud.gasStation;
        isRepairDone = hud.repairShop;
        isSleepDone = hud.sleepStation;
        isEndDone = hud.endPosition;
    }


    public void activateNextLevel()
    {
    }

    public void enableNextObjective()
    {
        Debug.Log (" Way Point Index  "+waypointIndex);

        // Advances to the next waypoint and shows it without hiding the current one. With 3
        // waypoints the index goes 0, 1, 2 and then stays at 2.
        if(waypointIndex < waypointsLength-1)
        {
            wayPoints [++waypointIndex].SetActive(true);
        }


        Debug.Log (" Way Point Index AfterWards  "+waypointIndex);
    }

    public GameObject getCurrentWaypoint()
    {
        // Returns null once the index reaches or passes waypointsLength.
        if(waypointIndex<waypointsLength)
        {
            return wayPoints[waypointIndex];
        }

        return null;
    }


    public string getCurrentText()
    {
        // Returns the line last handed out by getNextText, or an empty string when the index
        // equals texts.Length.
        if(currentTextIndex == texts.Length)
        {
            return "";
        }

        return texts [currentTextIndex];
    }
    public string getNextText()
    {
        // Pre-increments, so with two texts successive calls return texts[0], texts[1], and then
        // empty strings with the index left at 1.
        if(currentTextIndex < texts.Length-1)
        {
            return texts [++currentTextIndex];
        }
        return "";
    }

	public void initTexts(){

		// Keyed on currentLevel-1, as the waypoint code is, so level 1 takes case 0. Values
		// outside 0..14 leave texts unchanged. For example, level 4 gives repair, then deliver.
		switch(currentLevel-1){
		case 0:
			texts = new string[1];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			break;

		case 1:
			texts = new string[1];
			texts[0]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 2:
			texts = new string[2];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Get Some Sleep";
			break;

		case 3:
			texts = new string[2];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 4:
			texts = new string[2];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 5:
			texts = new string[2];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			break;
		case 6:
			texts = new string[2];
			texts[0]="Get Some Sleep";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 7:
			texts = new string[2];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 8:
			texts = new string[3];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 9:
			texts = new string[3];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Get Some Sleep";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 10:
			texts = new string[3];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Get Some Sleep";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 11:
			texts = new string[3];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 12:
			texts = new string[3];
			texts[0]="Get Some Sleep";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;

		case 13:
			texts = new string[4];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Get Some Sleep";
			texts[2]="Drive to Fuel Depot to Get Fuel";
			texts[3]="Drive to Fuel Station to Deliver Fuel";
			break;
		
		case 14:
			texts = new string[4];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Get Some Sleep";
			texts[2]="Drive to Fuel Depot to Get Fuel";
			texts[3]="Drive to Fuel Station to Deliver Fuel";
			break;
		}

	}
}
