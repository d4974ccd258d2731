/*
 * Places this object once, in Start, at the position and rotation of a child of the object named
 * Cube. The child is picked by the saved Level number used directly as the child index, not
 * Level-1 as in LevelController.
 */
using UnityEngine;

public class setStartLocation : MonoBehaviour
{
    private Transform targetObject;
    private Transform targetRotation;
    // Use this for initialization
    void Start()
    {
        targetObject = GameObject.Find("Cube").transform.GetChild(PlayerPrefs.GetInt("Level"));
        
        Debug.Log(" target Object "+targetObject);
        targetRotation = GameObject.Find("Cube").transform.GetChild(PlayerPrefs.GetInt("Level"));

        setPosition();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void setPosition()
    {
        gameObject.transform.position = targetObject.position;
        gameObject.transform.rotation = targetObject.rotation;
    }
}
