/*
 * Drives the level-select screen. Every frame it shows the open or closed image for levels 2 to 4
 * from the static Levels counter, which UIScript raises when a level is won. Each level button
 * starts a coroutine that sets the animator's select integer to 1, waits two seconds, then loads
 * that scene. Escape or back returns to MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SelectLevelsScript : MonoBehaviour {

	public Animator SelectAnimator;
	public Image Level2Open;
	public Image Level3Open;
	public Image Level4Open;
	public Image Level2Closed;
	public Image Level3Closed;
	public Image Level4Closed;
	/// <summary>
	/// Unlock progress, kept across scene loads because it is static; values 0 to 3 each set all
	/// six images, and any other value leaves them as they were.
	/// </summary>
	public static int Levels;

	// Use this for initialization
	void Start () {
		SelectAnimator.SetInteger("select", 0);
		Screen.SetResolution(1500, 900, false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		// Forces normal audio and time scale, which UIScript's pause sets to 0; at time scale 0
		// the two-second waits below would never end.
		AudioListener.volume = 1;
		Time.timeScale = 1;
		// Example: Levels == 2 opens levels 2 and 3 and keeps level 4 closed.
		if(Levels == 1){
			Level2Closed.gameObject.SetActive(false);
			Level2Open.gameObject.SetActive(true);
			Level3Closed.gameObject.SetActive(true);
			Level3Open.gameObject.SetActive(false);
			Level4Closed.gameObject.SetActive(true);
			Level4Open.gameObject.SetActive(false);
		}
		if(Levels == 2){
			Level2Closed.gameObject.SetActive(false);
			Level2Open.gameObject.SetActive(true);
			Level3Closed.gameObject.SetActive(false);
			Level3Open.gameObject.SetActive(true);
			Level4Closed.gameObject.SetActive(true);
			Level4Open.gameObject.SetActive(false);
		}
		if(Levels == 3){
			Level2Closed.gameObject.SetActive(false);
			Level2Open.gameObject.SetActive(true);
			Level3Closed.gameObject.SetActive(false);
			Level3Open.gameObject.SetActive(true);
			Level4Closed.gameObject.SetActive(false);
			Level4Open.gameObject.SetActive(true);
		}
		if(Levels == 0){
			Level2Closed.gameObject.SetActive(true);
			Level2Open.gameObject.SetActive(false);
			Level3Closed.gameObject.SetActive(true);
			Level3Open.gameObject.SetActive(false);
			Level4Closed.gameObject.SetActive(true);
			Level4Open.gameObject.SetActive(false);
		}
	}

	public void Level1(){
		// The coroutine is started by name, so the string must match the method name exactly.
		StartCoroutine("Level1Load");
	}

	IEnumerator Level1Load(){
		SelectAnimator.SetInteger("select", 1);
		yield return new WaitForSeconds(2f);
			Application.LoadLevel("Level1");
	}

	public void Level2(){
		StartCoroutine("Level2Load");
	}
	
	IEnumerator Level2Load(){
		SelectAnimator.SetInteger("select", 1);
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Level2");
	}

	public void Level3(){
		StartCoroutine("Level3Load");
	}
	
	IEnumerator Level3Load(){
		SelectAnimator.SetInteger("select", 1);
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Level3");
	}

	public void Level4(){
		StartCoroutine("Level4Load");
	}
	
	IEnumerator Level4Load(){
		SelectAnimator.SetInteger("select", 1);
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Level4");
	}

	public void back(){
		Application.LoadLevel("MainMenu");
	}
}
