using UnityEngine;

public class EnemyRocket : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Flies left at 30 units per second and is removed after three seconds.
		transform.Translate(-30 * Time.deltaTime , 0 , 0);
		Destroy(gameObject , 3f);
	}
}
