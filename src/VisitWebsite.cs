/*
 * Passes the given URL unchanged to Application.OpenURL.
 */
using UnityEngine;

public class VisitWebsite: MonoBehaviour
{
    public static void OpenWebsite(string url)
    {
        Application.OpenURL(url);
    }
}
