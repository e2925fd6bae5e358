/*
 * Writes the current PlayerCondition health into this object's Text every frame, e.g. "Health:
 * 80".
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHealth : MonoBehaviour
{
    /// <summary>
    /// Cached lazily by the property below so GetComponent runs only until it finds the Text.
    /// </summary>
    Text x_Text;
    Text Text
    {
        get
        {
            if (x_Text == null)
                x_Text = GetComponent<Text>();

            return x_Text;
        }
    }
    void Update ()
    {
        Text.text = "Health: " + PlayerCondition.Instance.Health.ToString();
	}
}
