/*
 * Keeps one persistent instance across scene loads, deactivates it at startup, and lets other code
 * switch it on or off through EnvironmentStatus.
 */
using UnityEngine;

public class EnvironmentLoading : MonoBehaviour
{
    public static EnvironmentLoading instance;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            EnvironmentStatus(false);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void EnvironmentStatus(bool status)
    {
        gameObject.SetActive(status);
    }
}
