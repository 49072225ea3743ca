/*
 * Loads a scene by name, reloads the current scene, or loads the fixed Game or Menu scene.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

	public void Load(string name)
	{
		Application.LoadLevel(name);
	}

	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void LoadGame()
	{
		Application.LoadLevel("Game");
	}

	public void LoadMenu()
	{
		Application.LoadLevel("Menu");
	}
}
