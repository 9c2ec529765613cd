/*
 * Moves the object once per frame in an endless coroutine, jittering it in place or, while avay is
 * set, drifting it away from x = 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_FlyMove : MonoBehaviour
{

    public bool avay;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        int k = 1;
        // The direction is fixed once at start, so an object at x = 0 drifts right.
        if (transform.position.x<0)
        {
            k = -1;
        }
        while (true)
        {
            if (avay)
            {
                // Lerp with t = 1 returns the target, so the object jumps there, and the
                // two-argument Vector3 sets z to 0.
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + k * Random.Range(0.1f, 0.2f), transform.position.y + Random.Range(-0.1f, 0.1f)), 1f);

                yield return null;
            }
            else
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + Random.Range(-0.1f, 0.1f), transform.position.y + Random.Range(-0.1f, 0.1f)), 1f);


                yield return null;
            }
        }
    }
}
