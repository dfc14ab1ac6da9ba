/*
 * Each frame shows EnemiesScript.EneimsAll as text and copies static SwitchTurn into Turn, so Turn
 * becomes 2 after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Turns : MonoBehaviour {
	public int Turn;
	public static int SwitchTurn;
	public Image PlayerUI;
	public Image buylist;
	public Text EnemyCountText;

	void Start () {
		Turn = 1;
		SwitchTurn = 2;
	}


	// Update is called once per frame
	void Update () {
		EnemyCountText.text = ""+EnemiesScript.EneimsAll;
		Turn = SwitchTurn;
	}
}
