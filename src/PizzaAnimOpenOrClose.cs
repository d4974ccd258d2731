/*
 * Hides the scene object named PizzaBoy_Anims at start, and does nothing if no such object exists.
 */
using UnityEngine;

public class PizzaAnimOpenOrClose : MonoBehaviour
{
    public GameObject Pizza;
    private void Start()
    {
        Pizza = GameObject.Find("PizzaBoy_Anims");
        if(Pizza!=null)
        Pizza.transform.gameObject.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
