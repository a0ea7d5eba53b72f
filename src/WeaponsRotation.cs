using UnityEngine;

public class WeaponsRotation : MonoBehaviour
{
    public bool Buy;

    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Turns 20 degrees per second around the world vertical axis, whatever the object's own
        // tilt.
        transform.Rotate(-Vector3.up * Time.deltaTime * 20, Space.World);
    }
}
