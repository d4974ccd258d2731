using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The police car's chase: while enabled, its agent heads for the target every frame.
/// </summary>
public class gangsterChase : MonoBehaviour
{
	public Transform target;
	private NavMeshAgent agent;

	private void Start()
	{
		agent = GetComponent<NavMeshAgent>();
	}

	private void Update()
	{
		agent.SetDestination(target.position);
	}
}
