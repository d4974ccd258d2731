using UnityEngine;
using UnityEngine.Events;

public class ObjectivesText : MonoBehaviour
{
    public GameObject hudcamera;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   /// <summary>
   /// Hides the HUD camera while the objective animation plays; animEnd restores it.
   /// </summary>
   public void animstart()
    {
        hudcamera.SetActive(false);
    }

    public void animEnd()
    {
        hudcamera.SetActive(true);

    }

   
}
