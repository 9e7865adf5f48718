using UnityEngine;

public class CrystalSpawner : MonoBehaviour
{

    // puts a crystal on some of the blocks
    void Start()
    {
        if (Random.Range(0, 2) == 0)
        {
            GameObject g = Instantiate(FindObjectOfType<GameManager>().crystal);
            g.transform.position = transform.position + Vector3.up;
            g.transform.SetParent(transform);
        }
    }
}
