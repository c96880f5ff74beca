/*
 * Makes a checkpoint switch itself off when the player enters it, but only once its LastCheckpoint
 * is already off, so checkpoints clear in order.
 */
using UnityEngine;

public class CheckpointController : MonoBehaviour
{
    public GameObject LastCheckpoint;
    /// <summary>
    /// Static, so every checkpoint shares one value; Start and Restart reset it to 1, and
    /// GameController reads it as the race position.
    /// </summary>
    public static int Position;

    public void Start(){
        Position = 1;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (LastCheckpoint.activeSelf == false)
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void Restart(){
        gameObject.SetActive(true);
        Position = 1;
    }
}
