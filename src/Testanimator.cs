using UnityEngine;
using UnityEngine.UI;

public class Testanimator : MonoBehaviour {

    Animator anime;

    // Use this for initialization
    void Start () {
        anime = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        // Keys are checked in the order A, B, C, so C wins when several are held. "move" keeps its
        // last value after release.
        if (Input.GetKey(KeyCode.A)) { anime.SetInteger("move", 1); }
        if (Input.GetKey(KeyCode.B)) { anime.SetInteger("move", 2); }
        if (Input.GetKey(KeyCode.C)) { anime.SetInteger("move", 3); }
    }
}
