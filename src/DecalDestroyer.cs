/*
 * Destroys its own GameObject lifeTime seconds after Start begins, using Start as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class DecalDestroyer : MonoBehaviour
{

    public float lifeTime = 5f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(lifeTime);
        Destroy(gameObject);
    }

}
