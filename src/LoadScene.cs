/*
 * Loads a scene by build index on request, and clears Unity's asset cache when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{   
    public void Load(int Scene){
        SceneManager.LoadScene(Scene);
    }

    void Start(){
        Caching.ClearCache();
    }
}
