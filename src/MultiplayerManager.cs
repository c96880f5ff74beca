/*
 * Spawns one AI car under each transform in CarPositions when GameController.PlayClassic starts an
 * AI race, and passes removal of the cars on to CarController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class MultiplayerManager : MonoBehaviour
{

    public List<Transform> CarPositions = new List<Transform>();
    public GameObject AICar;

    public void SetUpCars(){
        CarController.DestroyCar = false;
        for (int i = 0; i < CarPositions.Count; i++)
        {
            // Each car is parented to its spawn point transform.
            Instantiate(AICar, CarPositions[i]);
        }

    }   

    public void DestroyCars(){
        CarController.DestroyAICars();
    }
}
