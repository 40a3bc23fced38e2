/*
 * Shared game state: whether play is over, and the health count.
 */
using UnityEngine;

public class GameManagerBehavior : MonoBehaviour {
	public bool gameOver = false;
	public int health;
}
