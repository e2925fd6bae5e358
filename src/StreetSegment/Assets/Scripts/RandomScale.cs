using UnityEngine;

[ExecuteInEditMode]
public class RandomScale : MonoBehaviour
{
    public float ValueMin;
    public float ValueMax;

	// Use this for initialization
	void Awake ()
    {
        Vector3 scale = transform.localScale;
        transform.localScale = scale + new Vector3(0, UnityEngine.Random.Range(ValueMin, ValueMax), UnityEngine.Random.Range(ValueMin, ValueMax) * -0.2f);
    }

	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
