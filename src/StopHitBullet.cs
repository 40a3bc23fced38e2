using UnityEngine;

public class StopHitBullet : MonoBehaviour
{
	Animator ani;
	// Use this for initialization
	void Start ()
	{
		ani = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void stop_animation ()
	{
		// Clearing Hit lets the Animator leave the hit state.
		ani.SetBool ("Hit", false);
	}
}
