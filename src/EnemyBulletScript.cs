using UnityEngine;

public class EnemyBulletScript : MonoBehaviour {

	private GameObject GunPostion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves one unit left per frame; lifetime is capped at two seconds.
		transform.Translate(-1f , 0 , 0);
		Destroy(gameObject, 2f);
	}


}
