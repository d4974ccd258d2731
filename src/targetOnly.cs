using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Sends this agent to a fixed target once on start; later moves of the target are not followed.
/// </summary>
public class targetOnly : MonoBehaviour
{
    public Transform target;
    NavMeshAgent agent;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.destination = target.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
