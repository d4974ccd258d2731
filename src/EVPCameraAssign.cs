/*
 * Points an EVP vehicle camera controller at this GameObject, enables center-of-mass following and
 * acquires the target, then repeats those two steps two seconds later via a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EVPCameraAssign : MonoBehaviour {
	
	//Referencing some EVP Scripts
	public EVP.VehicleCameraController EvpVehicleCameraController;

	// Use this for initialization
	void Start () {
		//Assign the Target

		EvpVehicleCameraController.target = this.transform;
		
		// The coroutine returns at its first yield, so the next two lines run immediately.
		StartCoroutine(Delay());

		EvpVehicleCameraController.followCenterOfMass = true;

		EvpVehicleCameraController.AccessAcquireTarget(); 
	}

	IEnumerator Delay(){
		// WaitForSeconds uses scaled time, so a zero Time.timeScale postpones the repeat.
		yield return new WaitForSeconds(2);

		EvpVehicleCameraController.followCenterOfMass = true;

		EvpVehicleCameraController.AccessAcquireTarget(); 
	}
}
