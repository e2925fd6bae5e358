using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public ObstacleSelection Selection;

    public ObstacleSelection CorrectSelection;

    public GameObject Obstacle1;
    public GameObject Obstacle2;

    public GameObject Tree1;
    public GameObject Tree2;

    public GameObject Sign1;
    public GameObject Sign2;

    public GameObject LampPost1;
    public GameObject LampPost2;

    public GameObject DecisionPosition;

    public ObstacleType ObstacleType;

	void Start ()
    {
        Setup();
	}

    public void Setup()
    {
    }
	
	void Update ()
    {
	
	}
}
