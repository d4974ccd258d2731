/*
 * Logs whenever something whose parent object is named MonsterTrucks collides with this object.
 */
using UnityEngine;

public class BuildingColliderDetection : MonoBehaviour {

	void OnCollisionEnter (Collision collision)
	{
	
		if (collision.gameObject.transform.parent != null && collision.gameObject.transform.parent.name == "MonsterTrucks")
		{

			Debug.Log("Truck Collided");
		}


	}
}
