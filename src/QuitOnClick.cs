/*
 * Clears Unity's asset cache and then quits the application when called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QuitOnClick : MonoBehaviour
{   
    public void Quit(){
        Caching.ClearCache();
        Application.Quit();
    }
}
