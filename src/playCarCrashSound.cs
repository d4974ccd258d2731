using UnityEngine;

public class playCarCrashSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision col)
    {
         Debug.Log("Collision Occur");
          // Plays on every collision and needs an AudioSource on this object.
          transform.GetComponent<AudioSource>().Play();
    }
}
