using UnityEngine;

public class movetowards : MonoBehaviour
{

    public Transform target;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float speed = 2.4f;
        // 2.4 units per second at any frame rate. MoveTowards never overshoots, so the cloud stops
        // exactly on the target.
        float step = speed * Time.deltaTime;
        // Move our position a step closer to the target.
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
}
