// Stand-in for the Standard Assets car scripts as this game changed them. Car physics and AI
// driving are not rebuilt: only the members the game's scripts call, doing their plain work.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        /// <summary>While set, every AI car destroys itself.</summary>
        public static bool DestroyCar;

        public static void DestroyAICars() { DestroyCar = true; }
    }

    public class CarAIControl : MonoBehaviour
    {
        /// <summary>AI cars hold still while set: a new car waits for the start.</summary>
        public static bool m_Neuteral;

        void Start()
        {
            m_Neuteral = true;
        }

        void Update()
        {
            if (CarController.DestroyCar)
            {
                Destroy(gameObject);
            }
            else if (m_Neuteral && GetComponent<Rigidbody>() != null)
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
        }
    }

    public class CarUserControl : MonoBehaviour
    {
        Vector3 startPosition;
        Quaternion startRotation;

        void Awake()
        {
            startPosition = transform.position;
            startRotation = transform.rotation;
        }

        /// <summary>Puts the car back where and as it stood when the scene started, stilled.</summary>
        public void ReloadCar()
        {
            transform.position = startPosition;
            transform.rotation = startRotation;
            Rigidbody rigidbody = GetComponent<Rigidbody>();
            if (rigidbody != null)
            {
                rigidbody.velocity = Vector3.zero;
                rigidbody.angularVelocity = Vector3.zero;
            }
        }
    }
}
