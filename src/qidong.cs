/*
 * Starts loading the scene named "SceneOne" asynchronously as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class qidong : MonoBehaviour
{
    AsyncOperation douniuin;
    // Use this for initialization
    void Start()
    {
        douniuin = SceneManager.LoadSceneAsync("SceneOne");
    }
    void Update()
    {
    }
}
