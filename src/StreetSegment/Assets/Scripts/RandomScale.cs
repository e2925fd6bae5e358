using UnityEngine;

[ExecuteInEditMode]
public class RandomScale : MonoBehaviour
{
    public float ValueMin;
    public float ValueMax;
    public Vector3 BaseScale;

	// Use this for initialization
	void Awake ()
    {
        // A zero BaseScale means the current scale is used as the base.
        if (BaseScale == Vector3.zero)
            BaseScale = transform.localScale;
        // Adds a random height on y and takes a fifth of a separate random value off z.
        transform.localScale = BaseScale + new Vector3(0, Random.Range(ValueMin, ValueMax), Random.Range(ValueMin, ValueMax) * -0.2f);
    }

	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
