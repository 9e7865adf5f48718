using UnityEngine;

public class DDL : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (FindObjectsOfType<DDL>().Length > 1)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
