/*
 * Runs a level's end and pause states. Each frame, a GameScript.HealthCount of zero or less sets
 * the animator's ui integer to 1 and starts lose, which reloads the current level after five
 * seconds. With health left and no enemies, it sets ui to 2, raises SelectLevelsScript.Levels and
 * starts Win, which returns to the Levels scene. Escape toggles the static Paused flag, which
 * mutes audio, shows the pause menu and sets time scale to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIScript : MonoBehaviour {
	public Animator UIAnimator;
	public static bool Paused = false;
	public Image PauseMenu;
	
	public Camera Cameras;

	// Use this for initialization
	void Start () 
	{
		// Cleared on start because a static keeps its value across scene loads.
		Paused = false;
	}

	// Update is called once per frame
	void Update () 
	{
		//animation states
		if(GameScript.HealthCount <= 0)
		{
			UIAnimator.SetInteger("ui", 1);
			StartCoroutine("lose");
		}

		if(GameScript.HealthCount > 0 && EnemiesScript.EneimsAll == 0)
		{
			UIAnimator.SetInteger("ui", 2);
			StartCoroutine("Win");
			if(Application.loadedLevelName == "Level1" && SelectLevelsScript.Levels < 1)
			{
				// Winning level N unlocks level N+1 unless a later one is open; level 4 sets nothing.
				SelectLevelsScript.Levels = 1;
			}
			if (Application.loadedLevelName == "Level2" && SelectLevelsScript.Levels < 2) 
			{
				SelectLevelsScript.Levels = 2;
			}
			if(Application.loadedLevelName == "Level3" && SelectLevelsScript.Levels < 3)
			{
				SelectLevelsScript.Levels = 3;
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Paused = !Paused;
		}
		
		if(Paused)
		{
			AudioListener.volume = 0;
			PauseMenu.gameObject.SetActive(true);
			Time.timeScale = 0;
		}
		
		else
		{
			PauseMenu.gameObject.SetActive(false);
			AudioListener.volume = 1;
			Time.timeScale = 1;
		}
	}

	public void Resume()
	{
		Paused = !Paused;
	}

	public void QuitGame()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel("Levels");
	}

	IEnumerator Win()
	{
		// This is scaled time, so pausing during the wait delays the scene change.
		yield return new WaitForSeconds(5f);
		Application.LoadLevel("Levels");
	}
	
	IEnumerator lose()
	{
		yield return new WaitForSeconds(5f);
		
		if(Application.loadedLevelName == "Level1")
		{
			Application.LoadLevel("Level1");
		}
		if(Application.loadedLevelName == "Level2")
		{
			Application.LoadLevel("Level2");
		}
		if(Application.loadedLevelName == "Level3")
		{
			Application.LoadLevel("Level3");
		}
		if(Application.loadedLevelName == "Level4")
		{
			Application.LoadLevel("Level4");
		}
	}
}
