using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("StartGAme");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The splash stays for ten seconds, then loads the MainMenu scene.
	/// </summary>
	IEnumerator StartGAme(){
		yield return new WaitForSeconds(10);
		Application.LoadLevel ("MainMenu");
	}
}
