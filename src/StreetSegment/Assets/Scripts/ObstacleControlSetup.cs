/*
 * Fills ObstacleControl's list with obstacle prefabs laid out in a grid. It does this at Awake
 * and, because it also runs in edit mode, again whenever StreetLength changes. The street
 * dimensions come from StreetSegmentSetup. Setup first clears every Obstacle in the scene, then
 * places at most 10 and assigns each a type and correct option by creation index. That creation
 * order is the order in which InputControl visits them.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObstacleControlSetup : MonoBehaviour
{
    public GameObject ObstaclePrefab;

    ObstacleControl Control { get { return GetComponent<ObstacleControl>(); } }
    /// <summary>
    /// Uses the static Instance when set, otherwise searches the scene, since in edit mode Awake
    /// may not have set it yet.
    /// </summary>
    StreetSegmentSetup StreetSegmentSetup
    {
        get
        {
            if (global::StreetSegmentSetup.Instance != null)
                return global::StreetSegmentSetup.Instance;

            return FindObjectOfType<StreetSegmentSetup>();      
        }
    }

    /// <summary>
    /// Falls back to 1 with a logged error when no StreetSegmentSetup exists.
    /// </summary>
    int StreetLength
    {
        get
        {
            if (StreetSegmentSetup != null)
                return StreetSegmentSetup.StreetLength;
            Debug.LogError("!! StreetSegmentSetup not found !!");
            return 1;
        }
    }

    float SegmentSize
    {
        get
        {
            if (StreetSegmentSetup != null)
                return StreetSegmentSetup.SegmentSize;
            Debug.LogError("!! StreetSegmentSetup not found !!");
            return 1;
        }
    }

    int StreetLength_AsSet;

	void Awake ()
    {
        Setup();
    }

    void Setup()
    {
        // Below 1, the (int) cast of SegmentSize would be 0, and the inner loop step would then
        // never advance.
        if (SegmentSize < 1)
            return;
        int obsNumber = 0;
        DestroyOldObstacles();

        float obsPosZProgress = 0;
        // z rises in whole steps from 0, so part is 0 on every pass and each pass builds one row.
        for (float z = 0; z < StreetLength; z += 1f)
        {
            float part = z % 1;
            if (part <= 0.01f)
            {
                // Row of obstacles across x, one per segment. For example, StreetLength 4 and
                // SegmentSize 2 give x 0 and 2, placed at 1 and 3, and four rows make 8 obstacles.
                // StreetLength 10 with SegmentSize 1 fills all 10 in the first row.
                for (int x = 0; x < StreetLength; x += (int)SegmentSize)
                {
                    if (obsNumber >= 10)
                       continue;

                    GameObject obstacleGO = (GameObject)Instantiate(ObstaclePrefab);
                    obstacleGO.transform.position = new Vector3(x + SegmentSize / 2.0f, 0, 0);
                    obstacleGO.transform.parent = transform;

                    Obstacle obstacle = obstacleGO.GetComponent<Obstacle>();

                    // obsPosZProgress is the row index, so rows sit 1 unit apart in z starting at
                    // 0.
                    obstacleGO.transform.position = new Vector3(x + SegmentSize/2.0f, 0, obsPosZProgress);
                    DEBUG_SetCorrectSelection(obsNumber, obstacle);

                    Control.Obstacles.Add(obstacle);

                    obsNumber++;
                }
                obsPosZProgress += 1f;
                if (obsNumber >= 10)
                    break;
            }
        }
        StreetLength_AsSet = StreetLength;
    }


    void DestroyOldObstacles()
    {
        Obstacle[] obstacles = FindObjectsOfType<Obstacle>();

        for (int i = 0; i < obstacles.Length; i++)
        {
            DestroyImmediate(obstacles[i].gameObject);
        }
        Control.Obstacles.Clear();
    }

    /// <summary>
    /// Indices 0 to 4 get both a type and a correct option. From index 5 on only the correct option
    /// is set, and the type stays whatever the prefab holds.
    /// </summary>
    void DEBUG_SetCorrectSelection(int obsNumber, Obstacle obstacle)
    {
        switch (obsNumber)
        {
            case 0:
                obstacle.ObstacleType = ObstacleType.LampPost;
                obstacle.CorrectSelection = ObstacleSelection.Option_1;
                break;
            case 1:
                obstacle.ObstacleType = ObstacleType.Sign;
                obstacle.CorrectSelection = ObstacleSelection.Option_1;
                break;
            case 2:
                obstacle.ObstacleType = ObstacleType.Tree;
                obstacle.CorrectSelection = ObstacleSelection.Option_2;
                break;
            case 3:
                obstacle.ObstacleType = ObstacleType.Tree;
                obstacle.CorrectSelection = ObstacleSelection.Option_1;
                break;
            case 4:
                obstacle.ObstacleType = ObstacleType.LampPost;
                obstacle.CorrectSelection = ObstacleSelection.Option_2;
                break;
            case 5:
                obstacle.CorrectSelection = ObstacleSelection.Option_2;
                break;
            case 6:
                obstacle.CorrectSelection = ObstacleSelection.Option_2;
                break;
            case 7:
                obstacle.CorrectSelection = ObstacleSelection.Option_1;
                break;
            case 8:
                obstacle.CorrectSelection = ObstacleSelection.Option_2;
                break;
            case 9:
                obstacle.CorrectSelection = ObstacleSelection.Option_2;
                break;
            case 10:
                obstacle.CorrectSelection = ObstacleSelection.Option_2;
                break;
        }
    }

    void Start ()
    {
    }
	
	void Update ()
    {
        // Only a StreetLength change triggers a rebuild. If Setup returned early because
        // SegmentSize is below 1, the stored length is not updated and this retries each frame.
        if (StreetLength == StreetLength_AsSet)
            return;

        Setup();
	}
}
