/*
 * While the GameManagerBehavior on the object named GameManager reports the game is not over,
 * dragging moves this object to the first touch's world position.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour
{
	GameManagerBehavior gameManager;
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManagerBehavior> ();
	}
	
	void OnMouseDrag ()
	{
		if (gameManager.gameOver == false && Input.touchCount > 0) {
			// Only x and y follow the touch; z stays at -2.
			gameObject.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x, 
			                                              Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y, -2f);
		}
	}
}
