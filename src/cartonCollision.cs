/*
 * Ends the game as a crash, zeroing Earning, 1.5 seconds after this object hits anything tagged
 * Street, Floor or Grass; each such contact schedules another call.
 */
using UnityEngine;

public class cartonCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Street" || collision.gameObject.tag == "Floor" || collision.gameObject.tag == "Grass") 
		{
			Invoke ("callGameOverOnFalling", 1.5f);
		}

		
	}
	
	void callGameOverOnFalling()
	{
		PlayerPrefs.SetInt ("Earning", 0);
		PlayerPrefs.SetString ("GameOver", "Crash");
		Application.LoadLevel ("Game Over");
	}
}
