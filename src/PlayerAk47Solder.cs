using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerAk47Solder : MonoBehaviour
{	
    
   
	public GameObject FireEffect;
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
	public GameObject Blood;
	public GameObject hit;
	public GameObject BloodSpot;
	public GameObject BloodSpotPos;

    


	private Rigidbody2D SolderRigid;
    float Des;
    float StopDes;
	float Speed;
	
	public int Count;
    bool limit = false;

    float nextFire;
    public float fireRate = 0.2f;

	public float Health = 100;
    private GameObject TowerGun;
    public static int GunPower = 0;

    void Start ()
    {
        // Each spawned soldier adds itself to both counters; Death removes it from the live count
        // again.
        EnemiesScript.EnemyCount++;//اضافه واحد اثناء التوليد
        EnemiesScript.EnemyWaveCount++;//اضافه للموجه في هذه اللحظه

      

        Health = 100;//الصحه
        // GunPower is static, so each new soldier resets it for all soldiers.
        GunPower = 0;
		Count = 10;//عدد الرصاصات الجديده
		fireRate = 0.2f;//السرعه بين اطلاق الرصاصه الاولى و الثانيه
		// Speed is negative and movement uses -Speed, so soldiers move in +x at 1.5 to 2.5 units
		// per second.
		Speed = Random.Range (-1.5f, -2.5f);//سرعه احترق المسافه

        FireEffect.SetActive(false);//اخفاء ناتج اطلاق النار

		SolderRigid = gameObject.GetComponent<Rigidbody2D> ();//تعريف الرجدبودي
		SolderAnimator.SetInteger("fire", 1);//انمشن الاطلاق
		// Each soldier stops at its own random distance between 7 and 12 units from the tower.
		StopDes = Random.Range(7f, 12f);//المسافه التوقف عن الاطلاق
        TowerGun = GameObject.FindWithTag("EnemyTower");//تحديد موقع المدفع الرئيسي
        
    }


    void Update()
    {

        HealthBarImage.fillAmount = Health / 100;

        Death();
        
        //عند الانتهاء من اطلاق الرصاصات الافتراضيه
        if (Count == 1 && GameScript.HealthCount > 0)
        {
            ak47Animator.SetInteger("fire", 0);//توقف عن انيميشن الاطلاق
            limit = true;
            // Count goes to 0 at once so this branch, and ReShot, runs only once per burst.
            Count = 0;
            StartCoroutine("ReShot");//انزال حدث
        }
        //اذا انتهت صحة المدفع الرئيسي
        if (GameScript.HealthCount <= 0)
        {
            ak47Animator.SetInteger("fire", 0);//توقف عن انيميشن الاطلاق
            limit = true;
        }
        Des = Vector3.Distance(gameObject.transform.position, TowerGun.transform.position);//حساب المسافه بين الجندي و البرج
        if (Des > StopDes)//اذا المسافه اكبر من المحدده
        {
            
                transform.position += new Vector3(-Speed * Time.deltaTime, 0, 0);//يتحرك
				ak47Animator.SetInteger("fire", 0);//توقف انميشن الاطلاق
        }
        // At exactly StopDes neither branch runs, so the soldier neither moves nor fires that
        // frame.
        if (Des < StopDes)//اذا المسافه اصغر من المحدده
        {
			SolderAnimator.SetInteger("fire", 0);//توقف انميشن الاطلاق
            Fire();//اطلاق النار

        }
        
    }
    void Fire()
    {
        //اذا الضغط اكبر من السرعه و لم يصل للفترة الاستراحه
        if (Time.time > nextFire && limit == false && GameScript.HealthCount > 0)
        {
            
            nextFire = Time.time + fireRate;

            ak47Animator.SetInteger("fire", 1);//انميشن الاطلاق
            FireEffect.SetActive(true);//اظهار الشراره

            Instantiate(Bullet, FirePos.transform.position, FirePos.transform.rotation);//توليد الرصاصه
            Instantiate(EmptyBullet, EmptyBulletPos.transform.position, FirePos.transform.rotation);//توليد الفارغه منها
            StartCoroutine("AfterFire");
            Count--;//انقاص واحد
        }
      }
   
    IEnumerator AfterFire()
    {
        yield return new WaitForSeconds(0.05f);
        FireEffect.SetActive(false);//اخفاء الشراره
        

    }
    IEnumerator ReShot()
    {
      
        yield return new WaitForSeconds(3);
        limit = false;
        Count = 10;
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Bullet")//اذا الضربه رصاصه
        {
            
            
            
            Instantiate(Blood, other.transform.position, Quaternion.identity);
            Instantiate(hit, other.transform.position, Quaternion.identity);
            Instantiate(BloodSpot, BloodSpotPos.transform.position, Quaternion.identity);
            // A bullet takes 5 health, so twenty hits kill a full-health soldier; a rocket takes
            // 50, so two hits.
            Health -= 5;
            Destroy(other.gameObject);//تدمير الرصاصه

        }
        if (other.gameObject.tag == "Rocket")//اذا الضربه صاروخ
        {
            Health -= 50;
            Instantiate(RocketHit, transform.position, Quaternion.identity);
            Destroy(other.gameObject);//تدمير الصاروخ
        }
		if (other.gameObject.tag == "Damage")//انهاء اللعبه و عودة الجنود الى مواقعهم الافتراضيه و تصفير الصحه
        {
            Health = 0;//الصحه تروح
        }
    }
    void Death()//تحديد ما اذا مات
    {
		if (Health > 70) { 
			HealthBarImage.color = new Color32 (85, 225, 18, 180); 
		}
		// Health of exactly 70 or 30 matches no colour branch and keeps the previous colour.
		if (Health < 70 && Health > 30) {
			
			HealthBarImage.color = new Color32 (225, 185, 18, 180); 
		}
		if (Health < 30) {
			
			HealthBarImage.color = new Color32 (225, 18, 18, 180); 
		}
        if (Health <= 0)//اذا الصحه اصغر من صفر و مات
        {

            Instantiate(DeathEffect, transform.position, Quaternion.identity);//عرض انميشن الوفاه
            Instantiate(AddCions, transform.position, Quaternion.identity);//عرض النقاط
            
            // Death runs at the start of Update, so the reward is granted once before the object
            // is destroyed.
            GameScript.MoneyCount += 10;//اضافه نقاط للاعب
            EnemiesScript.AllEnemyCounts--;//نقصان واحد من العدد الاجمالي للجنود الاعداء
            EnemiesScript.EnemyCount--;//نقصان واحد من العدد لجنود الاعداء في الموجه بشكل خاص
            Destroy(gameObject);//تدمير جندي الاعداء
        }
        
    }

}
