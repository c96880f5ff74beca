/*
 * Shows the build's version string in a text label when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetApplicationVersion : MonoBehaviour
{

    public Text VersionText;

    void Start()
    {
        VersionText.text = "Application Version : " + Application.version;
    }
}
