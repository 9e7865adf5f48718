using UnityEngine;

public class Stage : MonoBehaviour
{

    public float length;    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
