using UnityEngine;

public class Pickable : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            ScoreManager._instance.crystals++;
            ScoreManager._instance.gm.SpawnCrystalEffect(transform.position);
            Destroy(gameObject);
        }
    }
}
