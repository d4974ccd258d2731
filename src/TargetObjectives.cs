/*
 * Tracks objective progress for the level stored in PlayerPrefs. The child of this object that
 * matches the level holds that level's objective markers, a shared count rises as markers are
 * reached, and a text strip names the current goal. Other scripts hide a marker and then call
 * updateCount, which raises the count and reads the first active marker again to update the strip.
 * Update compares the count with the level's target and sets isTargetAchieved once the target is
 * met.
 */
using UnityEngine;

public class TargetObjectives : MonoBehaviour
{
    public int count;
    /// <summary>
    /// Target counts are indexed by level minus one, so with these values level 4 needs a count of
    /// 4.
    /// </summary>
    public int[] levelTargetCount = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
    private int currentLevel;
    private GameObject[] children;
    private int childrenCount;
    public bool isTargetAchieved;
    public GameObject objectiveStrip;
    public GameObject pizzanimall;
    public GameObject[] Pizza;
    void Awake()
    {
        count = 0;
        isTargetAchieved = false;
    }
    void Start()
    {
        // GetInt gives 0 when the key is unset, and 0 fails the range check below, which leaves
        // children unset and childrenCount at 0.
        currentLevel = PlayerPrefs.GetInt("Level");
        Debug.Log("Current Level " + currentLevel);
        if(currentLevel > 0 && currentLevel <= transform.childCount)
        {
            // Level n uses child n-1, so level 1 activates the first child.
            GameObject levelObjectives = transform.GetChild(currentLevel - 1).gameObject;
            levelObjectives.SetActive(true);
            childrenCount = levelObjectives.transform.childCount;
            children = new GameObject[childrenCount];
            for(int i = 0;i < childrenCount; i++)
            {
                children[i] = levelObjectives.transform.GetChild(i).gameObject;
            }
        }
        
        pizzanimall = GameObject.Find("PizzaAnimations");
        Debug.Log("Pizza Anim Count " + (pizzanimall != null ? pizzanimall.transform.childCount : 0));
        // Each pizza animation starts hidden. Without a PizzaAnimations object, Start returns
        // here, so objectiveStrip is never looked up and no objective is shown.
        if(pizzanimall != null)
        {
            Pizza = new GameObject[pizzanimall.transform.childCount];
            for (int i = 0; i < pizzanimall.transform.childCount; i++)
            {
                Pizza[i] = pizzanimall.transform.GetChild(i).gameObject;
                Pizza[i].SetActive(false);
            }
        }
        else
        {
            return;
        }
        objectiveStrip = GameObject.Find("Objective");
        displayObjective();
    }

    // Update is called once per frame
    void Update()
    {
        // This flag latches: once set it is never cleared here. For level 2, count must reach 2.
        if(!isTargetAchieved && currentLevel > 0 && currentLevel <= levelTargetCount.Length && levelTargetCount[currentLevel - 1] <= count)
        {
            isTargetAchieved = true;
            Debug.Log("Target Achieved");
        }
    }

    public void updateCount()
    {
        Debug.Log("count " + count);
        count = count + 1;
        Debug.Log("count " + count);
        displayObjective();
    }
    public Transform getNextObjective()
    {
        // Returns the first active marker in child order. With markers A, B and C where A is
        // hidden, B is returned. Gives null when all markers are hidden or no level was loaded.
        for (int i = 0; i < childrenCount; i++)
        {
            if (children[i].activeSelf)
            {
                return children[i].transform;
            }
        }
        return null;
    }

    public void displayObjective()
    {
        Transform t = getNextObjective();

        Debug.Log(t);
        if (t != null)
        {
            // Only these names change the strip; any other marker name leaves the previous text
            // and plays no animation. The text is set on the TextMesh of the strip's first child.
            if (t.gameObject.name == "EndingStop")
            {
                objectiveStrip.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Park the Vehicle";
                objectiveStrip.GetComponent<Animation>().Play("ObjectiveAnimation");
            }
            else if (t.gameObject.name == "Shopping mall")
            {
                objectiveStrip.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Take goods to Shopping Mall";
                objectiveStrip.GetComponent<Animation>().Play("ObjectiveAnimation");
            }
            else if (t.gameObject.name == "Petrol Pump")
            {
                objectiveStrip.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Refuel The Vehicle..";
                objectiveStrip.GetComponent<Animation>().Play("ObjectiveAnimation");
            }
            else if (t.gameObject.name == "Service Station")
            {
                objectiveStrip.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Repair the vehicle";
                objectiveStrip.GetComponent<Animation>().Play("ObjectiveAnimation");
            }
            else if (t.gameObject.name == "Hospital")
            {
                objectiveStrip.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Take Medicines from the Hospital";
                objectiveStrip.GetComponent<Animation>().Play("ObjectiveAnimation");
            }
            else if (t.gameObject.name == "Destination")
            {
                objectiveStrip.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Deliver goods to The Destination";
                objectiveStrip.GetComponent<Animation>().Play("ObjectiveAnimation");
            }
            else if (t.gameObject.name == "Destination1")
            {
                objectiveStrip.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Collect the Consignment from Destination";
                objectiveStrip.GetComponent<Animation>().Play("ObjectiveAnimation");
            }
        }
    }
}
