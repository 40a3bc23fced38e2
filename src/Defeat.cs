using UnityEngine;

public class Defeat : MonoBehaviour {
	public static Defeat instance;
	GameManagerBehavior gameManager;

	void Awake () {
		instance = this;
	}

	void Start () {
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManagerBehavior> ();
	}

	// The bonus health from a finished or skipped ad: play goes on and the defeat panel closes.
	public void TakeHealthFinish(){
		gameManager.health += 1;
		gameManager.gameOver = false;
		gameObject.SetActive (false);
	}
}
