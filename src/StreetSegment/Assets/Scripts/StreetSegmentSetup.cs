/*
 * Builds four rows of street pieces along the edges of a square StreetLength wide, at Awake and
 * again in edit mode whenever StreetLength or SegmentSize changes. It keeps a static Instance for
 * ObstacleControlSetup to read these dimensions.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StreetSegmentSetup : MonoBehaviour
{
    public static StreetSegmentSetup Instance;

    public GameObject StreetSegment;

    public float SegmentSize;
    float SegmentSize_AsSet;

    public GameObject StreetSegment_End;

    public int StreetLength;
    int StreetLength_AsSet;

    public GameObject Obstacle;

    void Awake()
    {
        Instance = this;
        CreateStreet();
    }

    void Start()
    {

    }

    void Update()
    {
        // The _AsSet copies record the values of the last build, so an unchanged street is not
        // rebuilt every frame.
        if (StreetLength == StreetLength_AsSet && SegmentSize == SegmentSize_AsSet)
            return;

        CreateStreet();

    }

    void CreateStreet()
    {
        // Below 1, the (int) cast of SegmentSize would be 0, and the x loops would never advance.
        if (SegmentSize < 1)
            return;
        // Removes only objects that carry a StreetSegment component, so the prefab needs that
        // component to be cleared on rebuild.
        DestroyOldStreet();
        // Near edge at z 0. With StreetLength 4 and SegmentSize 1, pieces go at x 1 to 4.
        for (int x = 1; x <= StreetLength; x += (int)SegmentSize)
        {
            GameObject street = (GameObject)Instantiate(StreetSegment);
            street.transform.position = new Vector3(x, -0.5f, 0);
            street.transform.parent = transform;
        }

        // Left edge, turned 90 degrees, at x -0.5. Pieces go at z 0, 1, 2, 3 for StreetLength 4.
        for (float z = 0.5f; z <= StreetLength; z += SegmentSize)
        {
            GameObject street = (GameObject)Instantiate(StreetSegment);
            street.transform.position = new Vector3(-0.5f, -0.5f, z - 0.5f);
            street.transform.eulerAngles = new Vector3(0, 90);
            street.transform.parent = transform;
        }

        // Far edge at z StreetLength minus 0.15, e.g. 3.85.
        for (int x = 1; x <= StreetLength; x += (int)SegmentSize)
        {
            GameObject street = (GameObject)Instantiate(StreetSegment);
            street.transform.position = new Vector3(x, -0.5f, StreetLength - 0.15f);
            street.transform.parent = transform;
        }

        // Right edge at x StreetLength minus 0.5, e.g. 3.5.
        for (float z = 0.5f; z <= StreetLength; z += SegmentSize)
        {
            GameObject street = (GameObject)Instantiate(StreetSegment);
            street.transform.position = new Vector3(StreetLength - 0.5f, -0.5f, z - 0.5f);
            street.transform.eulerAngles = new Vector3(0, 90);
            street.transform.parent = transform;
        }

        StreetLength_AsSet = StreetLength;
        SegmentSize_AsSet = SegmentSize;
    }

    void DestroyOldStreet()
    {
        StreetSegment[] segments = FindObjectsOfType<StreetSegment>();

        for (int i = 0; i < segments.Length; i++)
        {
            DestroyImmediate(segments[i].gameObject);
        }
    }


}
