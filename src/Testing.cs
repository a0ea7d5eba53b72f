/*
 * Each frame, checks the distance to players. The first time that distance is 10 units or less
 * while ijazat is set, it sets Response to 3 and starts the navMove on NEWPATH[0] at speed 4.
 */
using UnityEngine;
using UnityEngine.AI;
using SWS;
public class testing : MonoBehaviour {


    public bool ijazat;
    public Transform players;

    private NavMeshAgent DeerAgent;
    public PathManager[] NEWPATH;
    Animator anime;
    // Use this for initialization
    void Start () {
        DeerAgent = gameObject.GetComponent<NavMeshAgent>();
        anime = GetComponent<Animator>();

    }
	
	// Update is called once per frame
	void Update () {
        float distance = Vector3.Distance(players.position, transform.position);
        if (distance <= 10f && ijazat) {
            anime.SetInteger("Response", 3);
            GetComponent<navMove>().ChangeSpeed(4);
            GetComponent<navMove>().SetPath(NEWPATH[0]);
            GetComponent<navMove>().onStart = true;
            GetComponent<navMove>().moveToPath = true;
            // Clearing the flag makes the trigger fire only once.
            ijazat = false;
        }
    }
}
