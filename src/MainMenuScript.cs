/*
 * Runs the main menu: it sets the window size, restores full volume and normal time scale every
 * frame, quits on Escape, and on the start button sets the menu animator, waits three seconds and
 * loads the Levels scene.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour
{
    public Animator MenuAnimator;
	
	void Start()
    {
 
		Screen.SetResolution(1500, 900, false);
	}
	
	void Update ()
    {
 
		if(Input.GetKey(KeyCode.Escape))
        {
			
			Application.Quit();
		}
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}
	public void StartGameButten(){
		StartCoroutine ("StartGame");
	}
	IEnumerator StartGame(){
		MenuAnimator.SetInteger ("menu", 1);
		
		yield return new WaitForSeconds(3);
		Application.LoadLevel("Levels");
	}
	
	public void QuitGame()
    {
 
		Application.Quit();
	}
}
