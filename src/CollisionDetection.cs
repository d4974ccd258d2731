/*
 * Handles the player vehicle's contacts: it reapplies an inspector-set center of mass every frame,
 * costs a HUD life on solid hits with Hardle objects, and ends the run on hitting a police car.
 * Hardle triggers disable their parent's Way_Points and child Animators. Leaving any trigger
 * re-enables its parent's Way_Points, but the Animators stay off.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CollisionDetection : MonoBehaviour {


	public GameObject hudCamera;

	void Start () {


	
	}

	public Vector3 centerOfMass;

	void Update(){


		// Assigned every frame, so inspector edits to centerOfMass apply during play.
		this.GetComponent<Rigidbody> ().centerOfMass = centerOfMass;
	
	}
	
	void OnCollisionEnter(Collision collision)
	{

		Debug.Log ("Hurdle In ");
		Debug.Log (collision.gameObject.tag);
		if(collision.gameObject.CompareTag("Hardle"))
		{
			Debug.Log ("Hurdle "+collision.gameObject.name);

			Handheld.Vibrate ();
			hudCamera.GetComponent<HudCameraScript> ().consumeLife ();

		}

		if(collision.gameObject.CompareTag("policecar"))
		{
			
			Debug.Log ("Police car "+collision.gameObject.name);
			Handheld.Vibrate ();

		
			
			// Stored in PlayerPrefs so the values persist across the scene load below.
			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			Application.LoadLevel ("Game Over");

		}
	


	}

	void OnTriggerEnter(Collider collision)
	{

		if (collision.gameObject.tag == "Hardle") {

			Debug.Log ("Inside hardle");

			// A Hardle trigger must have a parent transform here, unlike the null check in
			// OnTriggerExit.
			if(collision.transform.parent.GetComponent<Way_Points>())
			{

				collision.transform.parent.GetComponent<Way_Points>().enabled=false;
			}

			if(collision.transform.parent.gameObject.GetComponentsInChildren<Animator>().Length>0)
			{

				Debug.Log("condition");
			}

			Animator[] getAnimator = collision.transform.parent.gameObject.GetComponentsInChildren<Animator> ();
			foreach (Animator anime in getAnimator) {

				Debug.Log("Inside loop");
				anime.enabled=false;
			}
		
				}
		else if (collision.gameObject == FindObjectOfType<LevelController> ().getCurrentWaypoint ()) {
			hudCamera.GetComponent<HudCameraScript> ().showProgressBar (collision.gameObject);
		}
	
	}

	void OnTriggerExit(Collider collision)
	{
		if(collision.transform.parent != null && collision.transform.parent.GetComponent<Way_Points>())
		{
			
			collision.transform.parent.GetComponent<Way_Points>().enabled=true;
		}

	}

	
}
