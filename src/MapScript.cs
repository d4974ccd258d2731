/*
 * Places map markers over the stops of the chosen level and keeps their visibility in step with
 * those stops. Start fetches the LevelController from level and then calls setMap, which reads the
 * saved level number from PlayerPrefs, hides every marker and, for a nonzero level, finds that
 * level's stop children, copies their visibility and moves each marker to its stop. Each frame,
 * Update switches the ending marker on once all four progress flags are set, then checkMapPoints
 * copies each stop's active state onto its marker.
 */
using UnityEngine;

         public class MapScript : MonoBehaviour
         {
                 public GameObject startingPosition;
                 public GameObject endingPosition;
                 public GameObject gasStation;
                 public GameObject sleepingPoint;
                 public GameObject repairShop;

                 public GameObject level;
                 public LevelController lController;

                 /// <summary>
                 /// Latches true so the ending marker is activated once; nothing here resets it.
                 /// </summary>
                 private bool isEndingEnabled;
                 private GameObject hudCameraObj;
                 /// <summary>
                 /// These stop transforms are filled by setMap and stay null while the saved level
                 /// is 0.
                 /// </summary>
                 private Transform sleepPoint;
                 private Transform repairPoint;
                 private Transform startPoint;
                 private Transform gasPoint;
         
                 // Use this for initialization
                 void Start ()
                 {
             // Must be set before setMap runs, because setMap indexes lController.levels.
             lController = (LevelController) level.GetComponent("LevelController");
                         hudCameraObj = GameObject.Find("Hud Camera");
                         setMap ();
                 }
         
                 // Update is called once per frame
                 void Update ()
                 {
             // The ending marker is not tied to a stop's visibility; it appears only after all
             // four flags are true.
             if (!isEndingEnabled && lController.isFuelComplete && lController.isRepairDone && lController.isSleepDone && lController.isStartDone) {
                 isEndingEnabled = true;
                 endingPosition.SetActive(true);
             }
             // Runs every frame, so a stop switched off elsewhere hides its marker on the next
             // frame.
             checkMapPoints ();
         }

         private void checkMapPoints ()
         {
             // The stops are found in setMap, which leaves them unset while no level is chosen.
             if (startPoint == null) {
                 return;
             }
             // Uses activeSelf, so a stop hidden only by an inactive parent still shows its
             // marker.
             startingPosition.SetActive (startPoint.gameObject.activeSelf);
             gasStation.SetActive (gasPoint.gameObject.activeSelf);
             repairShop.SetActive (repairPoint.gameObject.activeSelf);
             sleepingPoint.SetActive (sleepPoint.gameObject.activeSelf);
         }

         private void setMap ()
         {
             // Levels are numbered from 1, so saved level 3 reads lController.levels[2]; an unset
             // key reads as 0.
             int currentLevel = PlayerPrefs.GetInt("Level");
             // Hiding everything first leaves all markers off when level 0 returns early.
             startingPosition.SetActive (false);
             endingPosition.SetActive (false);
             gasStation.SetActive (false);
             repairShop.SetActive (false);
             sleepingPoint.SetActive (false);

             if (currentLevel == 0) {
                 return;    
             }

             // Transform.Find with a plain name searches direct children only and returns null if
             // none matches.
             sleepPoint = lController.levels [currentLevel - 1].transform.Find ("Sleep");
             repairPoint = lController.levels [currentLevel - 1].transform.Find ("Repair");
             startPoint = lController.levels [currentLevel - 1].transform.Find ("StartingStop");
             gasPoint = lController.levels [currentLevel - 1].transform.Find ("GasStation");
             // Kept local because the ending marker's visibility comes from Update's flags, not
             // from this stop.
             Transform endPoint = lController.levels [currentLevel - 1].transform.Find ("EndingStop");
             startingPosition.SetActive (startPoint.transform.gameObject.activeSelf);
             gasStation.SetActive (gasPoint.transform.gameObject.activeSelf);
             repairShop.SetActive (repairPoint.transform.gameObject.activeSelf);
             sleepingPoint.SetActive (sleepPoint.transform.gameObject.activeSelf);
             // Only x and z come from the stop; the marker keeps its own height, so a stop at (10,
             // 0, 5) and a marker at y 50 give (10, 50, 5).
             startingPosition.transform.position = new Vector3 (startPoint.transform.position.x, startingPosition.transform.position.y, startPoint.transform.position.z);
             endingPosition.transform.position = new Vector3 (endPoint.transform.position.x, endingPosition.transform.position.y, endPoint.transform.position.z);
             gasStation.transform.position = new Vector3 (gasPoint.transform.position.x, gasStation.transform.position.y, gasPoint.transform.position.z);
             repairShop.transform.position = new Vector3 (repairPoint.transform.position.x, repairShop.transform.position.y, repairPoint.transform.position.z);
             sleepingPoint.transform.position = new Vector3 (sleepPoint.transform.position.x, sleepingPoint.transform.position.y, sleepPoint.transform.position.z);
         }
         }
