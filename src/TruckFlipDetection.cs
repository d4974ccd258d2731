/*
 * Rights the truck when it ends up on its roof. A ray cast along the truck's own up direction that
 * hits Street or Grass within 5 units means the ground is above the truck.
 */
using UnityEngine;

public class TruckFlipDetection : MonoBehaviour
{
    private Timer startTimer;
    private Ray flipRay;
    private RaycastHit hit;
    // Start is called before the first frame update
    void Start()
    {
        startTimer = new Timer();
        // The timer is given a duration of 2 for the wait before a reset.
        startTimer.SetTimeDuration(2);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 upDirection = transform.TransformDirection(Vector3.up);
        // This is checked before this frame's StartTimer call below. When it fires and the truck
        // is still flipped, the timer is stopped, the rotation is cleared and the truck is lifted
        // 10 units so it drops back upright.
        if(startTimer.Toggle())
        {
            
            if (Physics.Raycast(transform.position, upDirection, out hit, 5))
            {
                Debug.DrawLine(transform.position, hit.point, Color.red);
                Debug.Log("Flip RayCast hit " + hit.collider.gameObject.name);
                if (hit.collider.gameObject.tag == "Street" || hit.collider.gameObject.tag == "Grass")
                {
                    startTimer.Stop();
                    
                    transform.rotation = Quaternion.identity;
                    transform.position = new Vector3(transform.position.x, transform.position.y + 10, transform.position.z);
                }
            }
        }
         if (Physics.Raycast(transform.position, upDirection, out hit, 5))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            Debug.Log("Flip RayCast hit " + hit.collider.gameObject.name);
            if(hit.collider.gameObject.tag == "Street" || hit.collider.gameObject.tag == "Grass")
            {
                startTimer.StartTimer();                
            }
        }
    }
}
