/*
 * Drives a NavMeshAgent between randomly chosen Goal transforms, picking a new one when it gets
 * within 5 units or hits an object tagged "Traffic". Awake picks the first index and Start sends
 * the agent there. A "Truck" collision stops the agent and disables child Animation components
 * until that contact ends.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavMashTarget : MonoBehaviour
{
    public  Transform[] Goal;
    private NavMeshAgent agent;
    public Transform target;
    bool newtargetok;
    Animation[] wheelsanimation;
    int random;

    private void Awake()
    {
        // Integer Range excludes the upper bound, so with 4 goals this yields 0 to 3.
        random = UnityEngine.Random.Range(0, Goal.Length);

    }
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.SetDestination(Goal[random].position);
        target = Goal[random].transform;
    }

    void Update()
    {
        target = Goal[random].transform;
        // Checked every frame; the newly drawn index can repeat the current goal.
        if (agent.remainingDistance < 5f)
        {
            random = UnityEngine.Random.Range(0, Goal.Length);
            newTarget();
        }
    }

    void newTarget()
    {
        agent.SetDestination(Goal[random].position);
    }

    private void OnCollisionEnter(Collision collision)
    {
         if( collision.gameObject.tag == "Truck")
        {
            Debug.Log(" inside " + collision.gameObject.tag);
            agent.Stop(true);
            // Gathers the Animation components on this object and its children, so they pause
            // while the agent is stopped.
            wheelsanimation = this.transform.gameObject.GetComponentsInChildren<Animation>();
            foreach (Animation myanim in wheelsanimation)
            {
                myanim.transform.GetComponent<Animation>().enabled = false;
            }

        }
        if( collision.gameObject.tag == "Traffic")
        {
            random = UnityEngine.Random.Range(0, Goal.Length);
            newTarget();
        }
    }
    private void OnCollisionExit(Collision collisionInfo)
    {
            if (collisionInfo.gameObject.tag == "Truck")
            {
                agent.Resume();

                wheelsanimation = this.transform.gameObject.GetComponentsInChildren<Animation>();
                foreach (Animation myanim in wheelsanimation)
                {
                    myanim.transform.GetComponent<Animation>().enabled = true;
                }
            }
        
    }

}
