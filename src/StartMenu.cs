using System;
using UnityEngine;

/// <summary>
/// Start menu. 
/// </summary>
public class StartMenu : MonoBehaviour 
{
	public Button startButton;

	public StartMenu()
	{

	}
	
	public void Start() 
	{
		startButton.OnTap += new System.Action(StartGame);
	}
	
	// a very simple Input.GetKey check, for testing purposes
	public void Update()
	{
		// GetKey stays true while the key is held, so StartGame can run on several frames.
		if(Input.GetKey(KeyCode.Return))
		{
			StartGame();
		}
	}
	
	private void StartGame()
	{
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
}
