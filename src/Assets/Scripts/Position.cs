/*
 * Spreads the children to distinct random integer x positions in [min, max), drawing again
 * whenever a value matches a child already placed. The range must hold at least as many values as
 * there are children.
 */
using UnityEngine;

public class Position : MonoBehaviour
{
    public int min, max;

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            int a;
            bool tryAgain = false;

            do
            {
                a = Random.Range(min, max);
                for (int j = 0; j < i; j++)
                {
                    if (transform.GetChild(j).localPosition.x == a)
                    {
                        tryAgain = true;
                        break;
                    }
                    else
                    {
                        tryAgain = false;
                    }
                }
            } while (tryAgain);

            transform.GetChild(i).localPosition = new Vector3(a, transform.GetChild(i).localPosition.y, transform.GetChild(i).localPosition.z);
        }
    }

    void Update()
    {
    }
}
