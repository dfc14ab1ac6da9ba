/*
 * Acts as the ground trigger. When a projectile enters it, impact effects spawn at the
 * projectile's position and the projectile is destroyed, with the effects chosen by the
 * projectile's tag.
 */
using UnityEngine;

public class EarthScript : MonoBehaviour {

	public GameObject BulletImpact;
	public GameObject BulletImpacts;
	public GameObject BulletMark;

	public GameObject DamageDirt;

	public GameObject bombImpact;
	public GameObject RocketImpact;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Bullet"){
			Instantiate(BulletImpact, other.transform.position, Quaternion.identity);
			Instantiate(BulletImpacts, other.transform.position, Quaternion.identity);
			Instantiate(BulletMark, other.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "Rocket"){
			Instantiate(RocketImpact, other.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "bomb"){
			Instantiate(bombImpact, other.transform.position, Quaternion.identity);
			Instantiate(DamageDirt, other.transform.position, Quaternion.identity);
			// Bombs are the only ground hit that sets this shared GameScript flag to 1; tank-type
			// enemy deaths set it the same way.
			GameScript.CameraAnimationint = 1;
			Destroy(other.gameObject);
		}
	}
}
