/*
 * Share hides the object it is given, and ShareCallback records a custom analytics event and sets
 * the "shared" PlayerPrefs flag to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class FBLog : MonoBehaviour
{
    void Awake()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            //Application Resumed
        }
    }

    public void Share(GameObject g)
    {
        g.SetActive(false);
    }

    public void FacebookShare(int n)
    {
    }

    void ShareCallback()
    {
        Analytics.CustomEvent("FacebookShare");
        PlayerPrefs.SetInt("shared", 1);
    }
}
