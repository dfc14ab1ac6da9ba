/*
 * Drives one ground enemy, either a rifle soldier or a gun tank depending on its tag. It walks
 * left until it is within a random stop distance of the TowerGun object, then fires in bursts.
 * Update checks for death and moves the unit, Fire spawns bullets and shell casings, and ReShot
 * refills the burst after a pause. Hits from the player's projectiles lower Health. At zero the
 * unit awards money, decrements the shared EnemiesScript counters and destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyAk47Solder : MonoBehaviour {

	public float Health = 100f;
	public GameObject FireEffect;
	public GameObject TankXEffect;
	public GameObject Dirt;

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

		// The tag sets the unit's traits: tanks move slightly faster, stop farther out and fire
		// 20-shot bursts, while rifle soldiers fire 10-shot bursts.
		if (gameObject.tag == "TankGun"){
			Speed = Random.Range (-3f, -3.5f);
			Count = 20;
			StopDes = Random.Range (10f, 13f);
		} else if (gameObject.tag == "Ak47"){
			Speed = Random.Range (-2f, -3f);
			Count = 10;
			StopDes = Random.Range (7f, 10f);
		}
		
		// These counters feed the spawn limits in EnemiesScript.CreatEnemies. EnemyCount is undone
		// in Death, while EnemyWaveCount only grows.
		EnemiesScript.EnemyCount++;
		EnemiesScript.EnemyWaveCount++;

		Health = 100;
		GunPower = 0;
		fireRate = 0.2f;


		FireEffect.SetActive(false);
		SolderRigid = gameObject.GetComponent<Rigidbody2D>();

		SolderAnimator.SetInteger("fire" , 1);
		// The unit holds this reference for its whole life; every Update measures distance to it.
		TowerGun = GameObject.FindWithTag("TowerGun");
	}
	
	// Update is called once per frame
	void Update () {
		// Health runs from 0 to 100, so 40 health fills the bar to 0.4.
		HealthBarImage.fillAmount = Health / 100f;

		Death ();

		// A burst ends when Count reaches 1. Count starts at 10, so a rifle soldier fires 9 shots,
		// 0.2 seconds apart, then pauses.
		if (Count == 1  && GameScript.HealthCount > 0){
			ak47Animator.SetInteger("fire" , 0);
			limit = true;
			// Count is zeroed so this block does not start ReShot again on the next frame during
			// the three-second wait.
			Count = 0;
			StartCoroutine("ReShot");
		}

		if (GameScript.HealthCount <= 0){
			ak47Animator.SetInteger("fire" , 0);
			limit = true;
		}

		Des = Vector3.Distance(gameObject.transform.position , TowerGun.transform.position);

		// At a distance exactly equal to StopDes neither branch runs, so that frame the unit
		// neither moves nor fires.
		if (Des > StopDes){
			transform.position += new Vector3(Speed * Time.deltaTime , 0 , 0);
			ak47Animator.SetInteger("fire" , 0);
		}

		if (Des < StopDes){
			// A tank that has stopped turns off its dirt effect and engine sound.
			if (gameObject.tag == "TankGun"){
				Dirt.SetActive(false);
				gameObject.GetComponent<AudioSource>().Stop();
			}

			SolderAnimator.SetInteger("fire" , 0);
			Fire ();
		}
	}

	void Fire(){
		// Fire is called every frame in range, so nextFire throttles shots to one per fireRate
		// seconds, and limit blocks shots during the reload pause.
		if (Time.time > nextFire && !limit && GameScript.HealthCount > 0) {
			nextFire = Time.time + fireRate;
			ak47Animator.SetInteger("fire" , 1);
			FireEffect.SetActive(true);
			Instantiate(Bullet, FirePos.transform.position , FirePos.transform.rotation);
			Instantiate(EmptyBullet, EmptyBulletPos.transform.position , FirePos.transform.rotation);

			StartCoroutine("AfterFire");
			Count = Count - 1;
		}
	}

	/// <summary>
	/// Turns the muzzle flash off 0.05 seconds after each shot.
	/// </summary>
	IEnumerator AfterFire(){
		yield return new WaitForSeconds (0.05f);
		FireEffect.SetActive(false);
	}

	/// <summary>
	/// Refills the burst to the tag's size after three seconds and lets Fire shoot again.
	/// </summary>
	IEnumerator ReShot(){
		yield return new WaitForSeconds (3f);
			limit = false;
			if (gameObject.tag == "TankGun"){
				Count = 20;
			} else if (gameObject.tag == "Ak47"){
				Count = 10;
			}
	}
	

	void OnTriggerEnter2D(Collider2D other){

		// Tanks take 6 damage per bullet and soldiers take 8, so a soldier at 100 health dies on
		// its 13th bullet.
		if (other.gameObject.tag == "Bullet"){
			if (gameObject.tag == "TankGun"){
				Instantiate(hit , other.transform.position ,Quaternion.identity);
				Health = Health - 6f;
				Destroy(other.gameObject);
			} else if (gameObject.tag == "Ak47"){
				Instantiate(Blood , other.transform.position ,Quaternion.identity);
				Instantiate(hit , other.transform.position ,Quaternion.identity);
				Instantiate(BloodSpot, BloodSpotPos.transform.position, Quaternion.identity);
				Health = Health - 8f;
				Destroy(other.gameObject);
			}
		}

		if (other.gameObject.tag == "Rocket"){
			if(gameObject.tag == "TankGun"){
				Health = Health - 35;
				Instantiate(RocketHit, transform.position, Quaternion.identity);
				Destroy(other.gameObject);
			} else if (gameObject.tag == "Ak47"){
				Health = Health -  50;
				Instantiate(RocketHit, transform.position, Quaternion.identity);
				Destroy(other.gameObject);
			}
		}

		// Contact with anything tagged Damage sets health to 0, so the unit dies on its next Death
		// check.
		if (other.gameObject.tag == "Damage"){
			Health = 0;
		}
	}

	void Death(){

		if (Health > 70f){
			HealthBarImage.color = new Color32(85, 225, 18, 180);
		}
		
		// At exactly 70 or 30 health none of these conditions match, and the bar keeps its
		// previous colour.
		if (Health < 70f && Health > 30f){
			HealthBarImage.color = new Color32(225, 185, 18, 180);
		}
		
		if (Health < 30f){
			HealthBarImage.color = new Color32(225, 18, 18, 180);
		}
		
		// Death runs at the start of Update, so a hit from a trigger takes effect on the next
		// frame.
		if (Health <= 0){
			if (gameObject.tag == "TankGun"){
				Instantiate(TankXEffect , transform.position , Quaternion.identity);
				GameScript.CameraAnimationint = 1;
			}
			
			Instantiate(DeathEffect , transform.position , Quaternion.identity);
			Instantiate(AddCions, transform.position , Quaternion.identity);
			GameScript.MoneyCount = GameScript.MoneyCount + 10;
			// EneimsAll counts the level's remaining enemies; EnemiesScript copies it into
			// AllEnemyCounts every frame.
			EnemiesScript.EneimsAll--;
			EnemiesScript.EnemyCount--;
			Destroy(gameObject);
		}
	}
}
