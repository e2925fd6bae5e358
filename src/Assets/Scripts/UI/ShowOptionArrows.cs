/*
 * Shows this Image only while the player waits at a decision point and the run is not finished,
 * and hides it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowOptionArrows : MonoBehaviour
{
    Image x_Image;
    Image Image
    {
        get
        {
            if (x_Image == null)
                x_Image = GetComponent<Image>();

            return x_Image;
        }
    }
    void Start ()
    {
	}
	
	void Update ()
    {
        // Skips the frame while no InputControl has set Instance in its Awake.
        if (InputControl.Instance == null)
            return;

        if (InputControl.Instance.AtDecisionPoint && !InputControl.Instance.IsFinished)
            Image.enabled = true;
        else
            Image.enabled = false;
	}
}
