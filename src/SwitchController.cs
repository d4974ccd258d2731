/*
 * Reacts to trigger contacts with tagged objective markers. Each matching marker is hidden and
 * counted on the shared TargetObjectives component, and some tags also hand over control or the
 * camera. Start must run before any trigger, because the trigger handler uses the HUD camera and
 * objectives that Start caches.
 */
using UnityEngine;

public class SwitchController : MonoBehaviour
{
    GameObject hudcamera;
    GameObject Thief;
    GameObject switchcontrol;
    public TargetObjectives objectives;
    public GameObject objectiveStrip;

    private void Start()
    {
        Debug.Log("Gs");
        Thief = GameObject.Find("Thief");
        hudcamera = GameObject.Find("Hud Camera");
        objectives = GameObject.FindGameObjectWithTag("Objectives").GetComponent<TargetObjectives>();
        objectiveStrip = GameObject.Find("Objective");
    }
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider collision)
    {
        Debug.Log("Gangster In");
        Debug.Log("tag " + collision.gameObject.tag);
        if (collision.gameObject.CompareTag("carstolen"))
        {
            Debug.Log("Gangster Collide");
            // Looked up through the transform rather than GameObject.Find, so the control is found
            // even while it is still inactive.
            switchcontrol = hudcamera.transform.Find("switchControl").gameObject;
            switchcontrol.SetActive(true);
            // The marker is hidden before updateCount so that the objective display, which shows
            // the first still-active marker, moves on to the next one.
            collision.gameObject.SetActive(false);
            objectives.updateCount();
        }

        if (collision.gameObject.CompareTag("policechase"))
        {
            Debug.Log("tag " + collision.gameObject.tag);
            // Moves the camera follow from the main camera to the police car, and turns on the
            // police car's chase and sound.
            GameObject.Find("MainCamera").GetComponent<SmoothFollowCSharp>().enabled = false;
            GameObject.Find("PoliceCar").GetComponent<gangsterChase>().enabled = true;
            GameObject.Find("PoliceCar").GetComponent<SmoothFollowCSharp>().enabled = true;
            GameObject.Find("PoliceCar").GetComponent<AudioSource>().enabled = true;
            collision.gameObject.SetActive(false);
            objectives.updateCount();
        }
        if (collision.gameObject.CompareTag("endPosition")){
            Debug.Log("tag " + collision.gameObject.tag);
            collision.gameObject.SetActive(false);
            objectives.updateCount();
        }
    }
    public static void objectiveRemove(Collider collision)
    {
        collision.gameObject.SetActive(false);
    }
}
