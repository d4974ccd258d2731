// Stand-in for the Unity engine's navigation agent: it moves straight toward its destination, with no nav mesh.
using UnityEngine;

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		private Vector3 target;
		private bool hasDestination;
		private bool stopped;

		public Vector3 destination
		{
			get { return target; }
			set { SetDestination(value); }
		}

		public float remainingDistance
		{
			get { return hasDestination ? (target - transform.position).magnitude : 0f; }
		}

		/// <summary>
		/// Always reports success here, whereas Unity's returns false when the destination request
		/// fails.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			hasDestination = true;
			return true;
		}

		public void Stop(bool stopUpdates)
		{
			stopped = true;
		}

		public void Resume()
		{
			stopped = false;
		}

		internal override void Tick()
		{
			if (!hasDestination || stopped)
			{
				return;
			}
			Vector3 left = target - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = left.magnitude <= step ? target : transform.position + left / left.magnitude * step;
		}
	}
}
