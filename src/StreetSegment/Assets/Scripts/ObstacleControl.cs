/*
 * Exposes the ordered obstacle list through a static Instance that Awake assigns.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleControl : MonoBehaviour
{
    public static ObstacleControl Instance;

    public List<Obstacle> Obstacles;

	void Awake ()
    {
        Instance = this;
	}

	void Start ()
    {
	}
	
	void Update ()
    {
	}
}
