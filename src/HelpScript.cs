/*
 * Drives a falling supply crate that carries one random reward. Start picks the reward, and Update
 * shows only the matching child box while the crate falls. Three bullets or one rocket break it,
 * and Death then applies the reward to the shared static fields of other scripts. A crate that
 * reaches the ground is destroyed without giving anything.
 */
using UnityEngine;

public class HelpScript : MonoBehaviour {

	public GameObject healthEffect;
	public GameObject bulletEffect;
	public GameObject airforceEffect;
	public GameObject missleEffect;
	public GameObject HitEffect;
	public GameObject HitEarthEffect;
	public GameObject moneyEffect;
	public GameObject Dirt;

	public GameObject[] Boxs;

	private int health = 5;

	private int BoxChose;
	private float Randomn;

	// Use this for initialization
	void Start () {
		// This value overrides the field's initializer, so three bullet hits break the crate.
		health = 3;

		// The bands give health (0–20 and 85–100, about 35%), ammo (20–40), rockets (40–60) and
		// air support (60–85). A roll of 50, for example, picks box 2 and 10 extra rockets.
		Randomn = Random.Range(0f, 100f);
		if (Randomn <= -100){
			BoxChose = 0;
		} else if (Randomn <= 20){
			BoxChose = 0;
		} else if (Randomn <= 40){
			BoxChose = 1;
		} else if (Randomn <= 60){
			BoxChose = 2;
		} else if (Randomn <= 85){
			BoxChose = 3;
		} else if (Randomn <= 100){
			BoxChose = 0;
		} 

	}
	
	// Update is called once per frame
	void Update () {
	
		Death ();
	
		// Exactly one of the first five Boxs entries is active at a time; the array needs at least
		// five elements.
		for (int d = 0; d < 5; d++){
			if (BoxChose == d){
				Boxs[d].SetActive(true);
			} 
			if (BoxChose != d){
				Boxs[d].SetActive(false);
			}
		}

		// The crate falls 2 units per second in its own space until it is shot or touches the
		// Earth-tagged ground.
		transform.Translate(0 , -2f * Time.deltaTime , 0);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Bullet"){
			health = health - 1;
			Instantiate(HitEffect , other.transform.position , Quaternion.identity);
			Destroy(other.gameObject);
		}

		// A rocket sets health to zero at once and spawns dirt, and the reward still applies on
		// the next Death check.
		if (other.gameObject.tag == "Rocket"){
			health = 0;
			Instantiate(Dirt, transform.position , Quaternion.identity);
			Destroy(other.gameObject);
		}

		// Touching ground destroys the crate directly, so Death never runs and no reward is given.
		if (other.gameObject.tag == "Earth"){
			Instantiate(HitEarthEffect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}

	void Death(){
		// Each reward writes a static field on another script. For example, box 3 sets
		// TowerGunScript.F22Bool, and box 1 adds 100 to SGunScript.SGunBullet.
		if (health <= 0){
		if (BoxChose == 0){
			GameScript.HealthCount = GameScript.HealthCount + 40f;
			Instantiate(healthEffect, transform.position , Quaternion.identity);
		} 

		if (BoxChose == 1){
			SGunScript.SGunBullet = SGunScript.SGunBullet + 100;
			Instantiate(bulletEffect, transform.position , Quaternion.identity);
		} 

		if(BoxChose == 3){
			TowerGunScript.F22Bool = true;
			Instantiate(airforceEffect, transform.position , Quaternion.identity);
		} 

		if (BoxChose == 2){
			RocketGunScript.rocketBullet = RocketGunScript.rocketBullet + 10;
			Instantiate(missleEffect, transform.position , Quaternion.identity);
		}

		if (BoxChose == 4){
			GameScript.MoneyCount = GameScript.MoneyCount + 35;
			Instantiate(moneyEffect, transform.position, Quaternion.identity);
		}

		Destroy(gameObject);
		}

	}
}
