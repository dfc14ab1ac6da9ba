using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameScript : MonoBehaviour
{

    
    public Image[] Ranks;
    /// <summary>
    /// Statics are shared with other scripts and outlive a scene load, so Start resets them.
    /// </summary>
    public static int RankCount;
    public GameObject helpBox;
    public GameObject MainCAmera;
    public Animator CameraAnimator;
    public static int CameraAnimationint;
    public static float HealthCount = 100;

	public Animator TowerGunAnimator;

	public GameObject TowerGun;//المدفع الرئيسي
	public GameObject FirePos;// مكان اطلاق النار
    public GameObject EmbtyBulletsPos;// مكان ظهور المظاريف

    public GameObject GunTowerBullet;//الرصاصه
    public GameObject FireEffects;//الشراره
    public GameObject FireEffectsSmoke;//دخان الاطلاق
    public GameObject EmptyBullet;//المظروف
    public GameObject FireEffectsSmokePos;//مكان دخان الاطلاق
    
    public Text MoneyCountText;
    public static int MoneyCount = 0;
    public Image HealthBar;

    float nextFire;
    public float fireRate = 0.2f;// السرعه
    float angle;
    Vector3 dir;


    Vector3 MousePostion;//تلمس الماوس على المدفع الرئيسي
    
	void Awake() {
	    
		
		Application.targetFrameRate = 60;
	}
	void Start ()
    {
		// Health, money, ammo and rank are static and would carry over from a previous round
		// without this reset.
		HealthCount = 100f;
        MoneyCount = 0;
        //تعيين عدد الرصاصات للاسلحه
        SGunScript.SGunBullet = 100;
        RocketGunScript.rocketBullet = 20;
        //انزل حدث
        InvokeRepeating("HelpVoid", 15, 10);
        RankCount = 0;
        fireRate = 0.2f;

		FireEffects.SetActive(false);//اخفاء ناتج اطلاق النار

       
        
        Screen.SetResolution(1500, 900, false);//حجم الشاشه
		
        
    }
	
	void Update ()
    {


        //عند الانتهاء المدفع الرئيسي لايظهر 
        if (HealthCount <= 0)
        {
            TowerGun.SetActive(false);
        }

        CameraAnimator.SetInteger("Shake", CameraAnimationint);//اهتزاز الكاميرا
        //مدة الاهتزاز
        if (CameraAnimationint == 1)
        {
            // A shake request is held for 0.05 s and then cleared; a new coroutine starts each
            // frame the value is still 1.
            StartCoroutine("CamraResetint");
        }
        
        // Kept between 0 and 3 because RanksVoid indexes only three rank images.
        RankCount = (int)Mathf.Clamp(RankCount, 0, 3);//من صفر الى ثلاثه
        // Health can be driven below zero by hits; clamping keeps the fill amount between 0 and 1.
        HealthCount = Mathf.Clamp(HealthCount, 0, 100);//من صفر الى مئه

		HealthBar.fillAmount = HealthCount / 100;//شريط الصحه

        MoneyCountText.text = "" + MoneyCount;
		Death ();//تحديد درجة الصحه
		


        FireBullets();//اطلاق النار
        
        RanksVoid();//النجوم العسكرية

        //عندما اضغط على الماوس

		TowerGunAnimator.speed = 1;
		MousePostion = Camera.main.ScreenToWorldPoint(Input.mousePosition);
       
        // Aiming is allowed only while the cursor is between world x -12 and 16, so clicks outside
        // that band do not turn the gun.
        if (Input.GetMouseButton(0) && MousePostion.x >= -12 && MousePostion.x <= 16 && UIScript.Paused == false)
        {

            //الزاويه بين الماوس والمدفع الرئيسي
            dir = Input.mousePosition - Camera.main.WorldToScreenPoint(TowerGun.transform.position);
            angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            //اثناء الضغط والزاويه 80 و ناقص60 تدور
            TowerGun.transform.rotation = Quaternion.AngleAxis(Mathf.Clamp(angle, -60, 80), new Vector3(0f, 0f, .5f));
            
        }
        else
        {
            //تدور حتى تعود الى مكانها الاساسي
            TowerGun.transform.rotation = Quaternion.AngleAxis(Mathf.LerpAngle(TowerGun.transform.localEulerAngles.z, 0, .08f), new Vector3(0f, 0f, 1f));

        }


    }
    public void FireBullets()
    {
        //اذا الضغط اكبر من السرعه والمدفع الرئيسي في الامتداد المحدد و الصحه لديك اكبر من صفر و لاتضغط على زر الايقاف
        if (Input.GetMouseButton(0) && Time.time > nextFire && MousePostion.x >= -12 && MousePostion.x <= 16 && HealthCount > 0 && UIScript.Paused == false)
        {
            // With fireRate 0.2 the gun fires at most five shots a second while held.
            nextFire = Time.time + fireRate;
            FireEffects.SetActive(true);//أظهار الشراره عند اطلاق النار

            TowerGunAnimator.SetInteger("fire", 1);//تشغيل الانيميشن
            
            
            //توليد الرصاصه في موقع اطلاق النار
            Instantiate(GunTowerBullet, FirePos.transform.position, FirePos.transform.rotation);
            
            //توليد دخان الرصاصه
            Instantiate(EmptyBullet, EmbtyBulletsPos.transform.position, EmptyBullet.transform.rotation);
            Instantiate(FireEffectsSmoke, FireEffectsSmokePos.transform.position, FireEffectsSmokePos.transform.rotation);
            Instantiate(FireEffectsSmoke, EmbtyBulletsPos.transform.position, EmbtyBulletsPos.transform.rotation);

            
            StartCoroutine("FireEnd");
        }
        // Because && binds tighter than ||, the pause check applies only to the right-edge test.
        if (Input.GetMouseButtonUp(0) || MousePostion.x <= -12 || MousePostion.x >= 16 && UIScript.Paused == false)//اذا الاطلاق توقف
        {
            TowerGunAnimator.SetInteger("fire", 0);// اطفاء الانيميشن
        }
    }
    IEnumerator FireEnd()
    {
        yield return new WaitForSeconds(0.03f);

        FireEffects.SetActive(false);//اخفاء الشراره
        
    }

	void Death()//اللون الاخضر صحه جيده
    {//اللون الاصفر صحه سيئه
        //اللون الاحمر صحه خطيره
		if (HealthCount > 70) { 
				HealthBar.color = new Color32 (85, 225, 18, 180); 
			
		}
		// Exactly 70 or 40 matches no branch, so the bar keeps its previous colour.
		if (HealthCount < 70 && HealthCount > 40) {
			
				HealthBar.color = new Color32 (225, 185, 18, 180); 
		}
		if (HealthCount < 40) {
			
				HealthBar.color = new Color32 (225, 18, 18, 180); 
	
		}
        
	}

    
    void RanksVoid()
    {
        if (RankCount == 0)
        {
            Ranks[0].gameObject.SetActive(false);
            Ranks[1].gameObject.SetActive(false);
            Ranks[2].gameObject.SetActive(false);
        }
        if (RankCount == 1)
        {
            Ranks[0].gameObject.SetActive(true);
            Ranks[1].gameObject.SetActive(false);
            Ranks[2].gameObject.SetActive(false);
        }
        if (RankCount == 2)
        {
            
            Ranks[0].gameObject.SetActive(true);
            Ranks[1].gameObject.SetActive(true);
            Ranks[2].gameObject.SetActive(false);
        }
        if (RankCount == 3)
        {
            
            Ranks[0].gameObject.SetActive(true);
            Ranks[1].gameObject.SetActive(true);
            Ranks[2].gameObject.SetActive(true);
        }
    }

    
    IEnumerator CamraResetint()
    {
        yield return new WaitForSeconds(0.05f);
        CameraAnimationint = 0;
        
    }
    
    
    void HelpVoid()
    {
        
        
        // Integer Random.Range picks x from -10 to 6, since the upper bound is excluded.
        Instantiate(helpBox, new Vector3(Random.Range(-10, 7), 10, 4.5f), helpBox.transform.rotation);
    }
    
}
