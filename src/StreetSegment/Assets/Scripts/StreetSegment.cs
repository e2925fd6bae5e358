/*
 * Marker component that StreetSegmentSetup searches for to remove old street pieces.
 */
using UnityEngine;

public class StreetSegment : MonoBehaviour
{
    void Start ()
    {
	}
	
	void Update ()
    {
	}
}
