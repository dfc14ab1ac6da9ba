using UnityEngine;

public class EnemyBulletScript : MonoBehaviour {

	private GameObject GunPostion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves sixty units left a second; lifetime is capped at two seconds.
		transform.Translate(-60f * Time.deltaTime , 0 , 0);
		Destroy(gameObject, 2f);
	}


}
