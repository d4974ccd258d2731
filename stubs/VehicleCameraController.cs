// Stand-in for the EVP vehicle package's camera controller: it keeps the camera at a fixed offset from its target.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
		public bool followCenterOfMass;
		private Transform followed;
		private Vector3 offset;

		/// <summary>
		/// Takes the target and keeps the offset the camera has from it now.
		/// </summary>
		public void AccessAcquireTarget()
		{
			followed = target;
			if (followed != null)
			{
				offset = transform.position - Anchor();
			}
		}

		private Vector3 Anchor()
		{
			Rigidbody body = followed.GetComponent<Rigidbody>();
			return followCenterOfMass && body != null ? followed.position + body.centerOfMass : followed.position;
		}

		private void LateUpdate()
		{
			if (followed != null)
			{
				transform.position = Anchor() + offset;
			}
		}
	}
}
