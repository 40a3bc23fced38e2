using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float valuerotate = 100f;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scaling by deltaTime makes valuerotate degrees per second around z.
		transform.Rotate(0f,0f,valuerotate*Time.deltaTime);
	}
}
