/*
 * Gives global access to the last-awoken instance, its player ship and the game-over modal shown
 * on death.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	
	static Game _instance;
	
	public static Game Instance {
		get {
			return _instance;
		}
	}
	
	public ShipController player1;
	public GameObject gameOverModal;
	
	public void Awake(){
		_instance = this;
		Input.multiTouchEnabled = true;
	}
	
	public void PlayerDied(){
		gameOverModal.SetActive(true);
	}
	
}
