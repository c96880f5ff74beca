using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Google.Android.PerformanceTuner;
using AndroidPerformanceTuner = Google.Android.PerformanceTuner.AndroidPerformanceTuner<Google.Android.PerformanceTuner.FidelityParams, Google.Android.PerformanceTuner.Annotation>;

/// <summary>
/// Loading screen that shows a random image, starts Android Performance Tuner, and then loads the
/// first real scene.
/// </summary>
public class Startup : MonoBehaviour
{
    AndroidPerformanceTuner tuner = new AndroidPerformanceTuner();

    private int i;

    public List<Sprite> Images = new List<Sprite>();
    public Image LoadingImage;

    void Start()
    {
        // The int overload of Random.Range leaves out the upper bound, so any index in Images can
        // be picked.
        int RandomImage = Random.Range(0, Images.Count);
        Debug.Log(RandomImage);
        LoadingImage.sprite = Images[RandomImage];

        i = 0;

        ErrorCode result = tuner.Start();
        Debug.Log("Android Performance Tuner started with code: " + result);

        // You can register a callback for receiving uploaded telemetry requests.
        // This is an optional method that will notify you when telemetry data is
        // uploaded.
        tuner.onReceiveUploadLog += (request) =>
        {
            Debug.Log("Telemetry uploaded with request name: " + request.name);
        };

        // You can change the game's fidelity for the player. This example uses
        // static fidelity settings, but your game may adjust them based on,
        // e.g., user preferences or hardware capability.
        tuner.SetFidelityParameters(new FidelityParams()
        {
            // Fidelity parameters are extendible, and for this sample code we have created
            // a customized parameter set for illustration purposes. The flexible
            // nature of the Annotation parameter allows game developers to effortlessly
            // add/modify fidelity parameters based on their games' fidelity control needs.
            Shadows = Shadows.No,
        });
    }
    void Update()
    {
        // The counter delays the load until the second Update, which gives the loading image a
        // frame to draw first.
        i++;
        if (i > 1)
        {
            // Scene 1 is loaded until "Tutorial Complete" reaches 2. After that, scene 2 is
            // loaded.
            if (PlayerPrefs.GetInt("Tutorial Complete") < 2)
            {
                SceneManager.LoadScene(1);
            }
            else
            {
                SceneManager.LoadScene(2);
            }
            
        }
        
    }
}
