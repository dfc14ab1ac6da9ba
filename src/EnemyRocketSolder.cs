/*
 * Drives one rocket-armed enemy, whose tag makes it a rocket soldier, a rocket tank or a RocketH
 * unit. Like the rifle enemy, it walks left until it is within a random stop distance of the
 * TowerGun object, then fires. Here there is one shot every two seconds, and Update has no
 * burst-and-reload cycle. Hits from the player's projectiles lower Health. At zero the unit awards
 * money, updates the shared EnemiesScript counters and destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyRocketSolder : MonoBehaviour {

	public float Health = 100f;
	public GameObject FireEffect;
	public GameObject dirt;
	public GameObject tankX;

	public GameObject FirePos;

	public GameObject Bullet;
	public GameObject EmptyBullet;
	public GameObject EmptyBulletPos;

	public Animator SolderAnimator;
	public Animator ak47Animator;

	public GameObject RocketHit;
	public GameObject DeathEffect;
	public GameObject AddCions;
	public Image HealthBarImage;

	public static int GunPower = 0;

	public GameObject Blood;
	public GameObject hit;
	public GameObject BloodSpot;
	public GameObject BloodSpotPos;

	private Rigidbody2D SolderRigid;

	private float Des;
	private float StopDes;
	private float Speed;

	public int Count = 0;
	private bool limit = false;
	public float fireRate = 0.2f;
	private float nextFire = 0;
	
	

	private GameObject TowerGun;

	// Use this for initialization
	void Start () {
		EnemiesScript.EnemyCount++;
		EnemiesScript.EnemyWaveCount++;
		
		// RocketH matches neither branch of the tank/soldier chain below, so it keeps the faster
		// speed and shorter stop range set here.
		if(gameObject.tag == "RocketH"){
			StopDes = Random.Range (11f, 13f);
			Speed = Random.Range(-5f, -6f);
		}


		if (gameObject.tag == "tankRocket"){
			StopDes = Random.Range (11f, 16f);
			Speed = Random.Range(-3f, -4f);
		} else if (gameObject.tag == "RocketSolder"){
			StopDes = Random.Range (11f, 16f);
			Speed = Random.Range(-2f, -2.5f);
		}

		Health = 100;
		GunPower = 0;
		Count = 10;
		// A fireRate of 2 gives one shot every two seconds for every tag, since no burst limit
		// stops firing here.
		fireRate = 2f;


		FireEffect.SetActive(false);
		SolderRigid = gameObject.GetComponent<Rigidbody2D>();

		SolderAnimator.SetInteger("fire" , 1);
		TowerGun = GameObject.FindWithTag("TowerGun");
	}
	
	// Update is called once per frame
	void Update () {
		HealthBarImage.fillAmount = Health / 100f;
		
		Death ();

		// Once the player's health reaches zero, limit stays set and this unit stops firing for
		// good.
		if(GameScript.HealthCount <= 0){
			ak47Animator.SetInteger("fire" , 0);
			limit = true;
		}


		
		// Distance is measured to the TowerGun object found in Start, and that decides whether the
		// unit moves or fires.
		Des = Vector3.Distance(gameObject.transform.position , TowerGun.transform.position);
		
		if (Des > StopDes){
			transform.position += new Vector3(Speed * Time.deltaTime , 0 , 0);
			ak47Animator.SetInteger("fire" , 0);
		}
		
		// Only the rocket tank has a dirt effect and engine sound to turn off when it stops;
		// RocketH keeps both running.
		if (Des < StopDes){
			if (gameObject.tag == "tankRocket"){
				dirt.SetActive(false);
				gameObject.GetComponent<AudioSource>().Stop();
			}

			SolderAnimator.SetInteger("fire" , 0);
			Fire ();
		}
	}
	
	void Fire(){
		if (Time.time > nextFire && !limit && GameScript.HealthCount > 0) {
			nextFire = Time.time + fireRate;
			ak47Animator.SetInteger("fire" , 1);
			FireEffect.SetActive(true);
			Instantiate(Bullet, FirePos.transform.position , FirePos.transform.rotation);
			Instantiate(EmptyBullet, EmptyBulletPos.transform.position , FirePos.transform.rotation);
			// A second casing spawns at the muzzle-flash position as well as the one at
			// EmptyBulletPos.
			Instantiate(EmptyBullet, FireEffect.transform.position , FirePos.transform.rotation);
			
			StartCoroutine("AfterFire");
			Count = Count - 1;
		}
	}
	
	/// <summary>
	/// Besides hiding the flash, this coroutine also resets the weapon animator 0.05 seconds after
	/// each shot.
	/// </summary>
	IEnumerator AfterFire(){
		yield return new WaitForSeconds (0.05f);
		ak47Animator.SetInteger("fire" , 0);
		FireEffect.SetActive(false);
	}
	
	IEnumerator ReShot(){
		yield return new WaitForSeconds (3f);
		limit = false;
			Count = 10;
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
		
		// The bullet damage per hit is 6 for RocketH, 10 for the rocket tank and 15 for the rocket
		// soldier, so the soldier dies on its seventh bullet.
		if (other.gameObject.tag == "Bullet"){
			if (gameObject.tag == "RocketH"){
				Instantiate(hit, other.transform.position, Quaternion.identity);
				Health = Health - 6f;
				Destroy(other.gameObject);
			}
			if (gameObject.tag == "tankRocket"){
				Instantiate(hit , other.transform.position ,Quaternion.identity);
				Health = Health - 10f;
				Destroy(other.gameObject);
			} else if (gameObject.tag == "RocketSolder"){
				Instantiate(Blood , other.transform.position ,Quaternion.identity);
				Instantiate(hit , other.transform.position ,Quaternion.identity);
				Instantiate(BloodSpot, BloodSpotPos.transform.position, Quaternion.identity);
				Health = Health - 15f;
				Destroy(other.gameObject);
			}
		}
		
		// A player rocket takes 25 from either vehicle, so four rockets kill one from full health,
		// and 50 from the soldier, so two rockets kill it.
		if (other.gameObject.tag == "Rocket"){

			if (gameObject.tag == "RocketH"){
				Health = Health - 25;
				Instantiate(RocketHit, transform.position, Quaternion.identity);
				Destroy(other.gameObject);	
			}


			if(gameObject.tag == "tankRocket"){
				Health = Health - 25;
				Instantiate(RocketHit, transform.position, Quaternion.identity);
				Destroy(other.gameObject);
			} else if (gameObject.tag == "RocketSolder"){
				Health = Health - 50;
				Instantiate(RocketHit, transform.position, Quaternion.identity);
				Destroy(other.gameObject);
			}
		}
		
		// Contact with anything tagged Damage sets health to 0, so the unit is removed on the next
		// Death check.
		if (other.gameObject.tag == "Damage"){
			Health = 0;
		}
	}
	
	void Death(){
		
		if (Health > 70f){
			HealthBarImage.color = new Color32(85, 225, 18, 180);
		}
		
		// At exactly 70 or 30 health none of these conditions match, and the bar keeps its last
		// colour.
		if (Health < 70f && Health > 30f){
			HealthBarImage.color = new Color32(225, 185, 18, 180);
		}
		
		if (Health < 30f){
			HealthBarImage.color = new Color32(225, 18, 18, 180);
		}
		
		// The two vehicle tags also spawn the tankX effect and set GameScript.CameraAnimationint
		// to 1; all three tags award 10 money and lower EnemyCount.
		if (Health <= 0){
			if (gameObject.tag == "RocketH"){
				Instantiate(tankX , transform.position , Quaternion.identity);
				GameScript.CameraAnimationint = 1;
				Instantiate(DeathEffect , transform.position , Quaternion.identity);
				Instantiate(AddCions, transform.position , Quaternion.identity);
				GameScript.MoneyCount = GameScript.MoneyCount + 10;
				EnemiesScript.EnemyCount--;
				Destroy(gameObject);
			}
			
			if (gameObject.tag == "tankRocket"){
				Instantiate(tankX , transform.position , Quaternion.identity);
				GameScript.CameraAnimationint = 1;
				Instantiate(DeathEffect , transform.position , Quaternion.identity);
				Instantiate(AddCions, transform.position , Quaternion.identity);
				GameScript.MoneyCount = GameScript.MoneyCount + 10;
				EnemiesScript.EnemyCount--;
				Destroy(gameObject);
			}
			if (gameObject.tag == "RocketSolder"){
				Instantiate(DeathEffect , transform.position , Quaternion.identity);
				Instantiate(AddCions, transform.position , Quaternion.identity);
				GameScript.MoneyCount = GameScript.MoneyCount + 10;
				EnemiesScript.EnemyCount--;
				Destroy(gameObject);
			}
			// This decrement sits outside the tag checks, so it runs for any unit whose health is
			// at zero or below.
			EnemiesScript.EneimsAll--;
		}
	}
}
