/*
 * Spreads an obstacle's two visible models apart along world x as the player approaches, in play
 * and in edit mode. Inside PartAtDistance, the offset grows linearly with how much closer the
 * player is. Obstacle1 goes to minus the offset and Obstacle2 to plus it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObstacleOffset : MonoBehaviour
{
    public float PartAtDistance;
    public float PartMultiplier;

    Obstacle x_Obstacle;
    Obstacle Obstacle
    {
        get
        {
            if (x_Obstacle == null)
                x_Obstacle = GetComponent<Obstacle>();

            return x_Obstacle;
        }
    }

    public GameObject Obstacle1
    {
        get
        {
            return Obstacle.Obstacle1;
        }
    }

    public GameObject Obstacle2
    {
        get
        {
            return Obstacle.Obstacle2;
        }
    }

    float DistanceToPlayer
    {
        get
        {
            // Uses PlayerCondition.Instance when set, otherwise the first PlayerCondition found in
            // the scene.
            Vector3 playerPos;
            if (PlayerCondition.Instance != null)
                playerPos = PlayerCondition.Instance.transform.position;
            else
                playerPos = FindObjectOfType<PlayerCondition>().transform.position;

            return Vector3.Distance(playerPos, transform.position);
        }
    }

	void Start ()
    {
	}
	
	void Update ()
    {
        float addedOffset = 0;
        // For example, PartAtDistance 5, distance 3 and PartMultiplier 0.5 give offset 1, so the
        // models sit at x -1 and 1. Beyond 5 the offset is 0 and both sit at x 0.
        if (DistanceToPlayer < PartAtDistance)
            addedOffset = (PartAtDistance - DistanceToPlayer) * PartMultiplier;

        // Sets absolute world x rather than an offset from the models' current position.
        Obstacle1.transform.position = new Vector3(addedOffset * -1, Obstacle1.transform.position.y, Obstacle1.transform.position.z);
        Obstacle2.transform.position = new Vector3(addedOffset, Obstacle2.transform.position.y, Obstacle2.transform.position.z);
	}
}
