/*
 * Moves an object back and forth along x between its starting x and a random integer target, at a
 * random speed. The movement runs in a coroutine that steps once per frame for the object's
 * lifetime.
 */
using UnityEngine;
using System.Collections;

public class Mover : MonoBehaviour
{

    public int min, max;
    public bool reverse;
    private int toWhere;
    private float speed;
    // Use this for initialization
    void Start()
    {
        // Random.Range with ints excludes max, so min 2 and max 5 give a target of 2, 3 or 4.
        toWhere = Random.Range(min, max);
        speed = Random.Range(1.2f, 2.5f);
        StartCoroutine(Move());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Move()
    {
        float from = transform.position.x;
        if (reverse)
        {
            speed *= 1;
        }
        while (true)
        {
            if (!reverse)
            {
                // Crossing either bound flips the direction and clamps x back onto that bound;
                // with reverse set, the target is expected to lie left of the start.
                if (transform.position.x > toWhere)
                {
                    speed *= -1;
                    transform.position = new Vector3(toWhere, transform.position.y, transform.position.z);
                }

                if (transform.position.x < from)
                {
                    speed *= -1;
                    transform.position = new Vector3(from, transform.position.y, transform.position.z);
                }
            }
            else
            {
                if (transform.position.x < toWhere)
                {
                    speed *= -1;
                    transform.position = new Vector3(toWhere, transform.position.y, transform.position.z);
                }

                if (transform.position.x > from)
                {
                    speed *= -1;
                    transform.position = new Vector3(from, transform.position.y, transform.position.z);
                }
            }

            transform.Translate(new Vector3(speed * Time.deltaTime, 0f, 0f));

            yield return null;
        }
    }
}
