/*
 * Moves a spawned vehicle in a straight line along x or z and destroys it once it has covered its
 * travel distance.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
    public bool MoveOnAxisX;

    public float VehicleSpeed;
    public float VehicleTravelDistance;

    float DistanceTravelled;

    public AudioSource AudioSource;

    Vector3 MoveVector;

    public void Setup(bool moveOnAxisX, float vehicleSpeed, float vehicleTravelDistance)
    {
        DistanceTravelled = 0;
        MoveOnAxisX = moveOnAxisX;
        VehicleSpeed = vehicleSpeed + Random.Range(-2f, 2f);
        VehicleTravelDistance = vehicleTravelDistance;

        MoveVector = Vector3.zero;
        // The sign of vehicleSpeed sets both the direction of travel and the facing. On x,
        // positive faces -90 degrees and negative faces 90. On z, positive faces 180 and negative
        // faces 0.
        if (moveOnAxisX)
        {
            MoveVector = new Vector3(vehicleSpeed, 0, 0);
            if(vehicleSpeed > 0)
                transform.rotation = Quaternion.Euler(0, -90, 0);
            else
                transform.rotation = Quaternion.Euler(0, 90, 0);
        }
        else
        {
            MoveVector = new Vector3(0, 0, vehicleSpeed);
            if (vehicleSpeed > 0)
                transform.rotation = Quaternion.Euler(0, 180, 0);
            else
                transform.rotation = Quaternion.Euler(0, 0, 0);
            
        }
    }

	void Start ()
    {
	}
	
	void Update ()
    {
        // Motion uses MoveVector, which holds the speed passed to Setup.
        Vector3 move = MoveVector * Time.deltaTime;
        DistanceTravelled += move.magnitude;

        // For example, speed 5 and distance 20 last about 4 seconds. A speed of 0 never adds
        // distance, so that vehicle stays. Any attached audio is stopped before the object is
        // destroyed.
        if (DistanceTravelled > VehicleTravelDistance)
        {
            if (AudioSource != null)
                AudioSource.Stop();

            Destroy(gameObject);
            return;
        }

        transform.position += move;
    }
}
