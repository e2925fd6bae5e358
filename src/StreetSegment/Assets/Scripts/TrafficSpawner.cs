/*
 * Spawns a random vehicle from a list at this object's position on a fixed interval, and hands
 * each one its axis, speed and travel distance through Vehicle.Setup.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficSpawner : MonoBehaviour
{
    public bool MoveOnAxisX;

    public float VehicleSpeed;

    public float SecondsBetweenSpawn;
    public float VehicleTravelDistance;

    float SecondsSinceLastSpawn;

    public List<GameObject> VehiclesToSpawn;

	void Start ()
    {
	}
	
	void Update ()
    {
        CheckForSpawning();
	}

    void CheckForSpawning()
    {
        SecondsSinceLastSpawn += Time.deltaTime;

        if (SecondsSinceLastSpawn < SecondsBetweenSpawn)
            return;
        SpawnVehicle();

    }

    void SpawnVehicle()
    {
        // The int overload of Random.Range excludes its max, so this sets the timer to 0. It
        // resets before the list check, so an empty list logs once per interval rather than every
        // frame.
        SecondsSinceLastSpawn = Random.Range(0, 1);

        if (VehiclesToSpawn.Count <= 0)
        {
            Debug.LogError("!! no vehicles set!");
            return;
        }

        // The exclusive max keeps the index within the list. The prefab must carry a Vehicle
        // component.
        GameObject toSpawn = VehiclesToSpawn[Random.Range(0, VehiclesToSpawn.Count)];
        GameObject spawnedVehicle = (GameObject)Instantiate(toSpawn);
        spawnedVehicle.transform.parent = transform;
        spawnedVehicle.transform.position = transform.position;

        Vehicle vehicle = spawnedVehicle.GetComponent<Vehicle>();
        vehicle.Setup(MoveOnAxisX, VehicleSpeed, VehicleTravelDistance);
    }
}
