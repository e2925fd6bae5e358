/*
 * Holds one obstacle's chosen and correct option and its decision point. It picks which pair of
 * its child models to show from ObstacleType and stores that pair as Obstacle1 and Obstacle2,
 * which ObstacleOffset later slides apart.
 */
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

	/// <summary>
	/// Start runs after ObstacleControlSetup has set ObstacleType on a fresh instance, so the type
	/// chosen there is the one Setup shows.
	/// </summary>
	void Start ()
    {
        Setup();
	}

    public void Setup()
    {
        switch (ObstacleType)
        {
            case ObstacleType.Tree:
                Obstacle1 = Tree1;
                Obstacle2 = Tree2;
                break;
            case ObstacleType.LampPost:
                Obstacle1 = LampPost1;
                Obstacle2 = LampPost2;
                break;
            case ObstacleType.Sign:
                Obstacle1 = Sign1;
                Obstacle2 = Sign2;
                break;
        }

        // Each of the six children is active only if it is the chosen Obstacle1 or Obstacle2. For
        // Bin, which has no case, Obstacle1 and Obstacle2 keep their earlier values.
        Tree1.SetActive(Obstacle1 == Tree1);
        Tree2.SetActive(Obstacle2 == Tree2);
        Sign1.SetActive(Obstacle1 == Sign1);
        Sign2.SetActive(Obstacle2 == Sign2);
        LampPost1.SetActive(Obstacle1 == LampPost1);
        LampPost2.SetActive(Obstacle2 == LampPost2);
    }
	
	void Update ()
    {
	
	}
}
