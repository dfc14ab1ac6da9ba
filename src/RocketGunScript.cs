/*
 * Aims and fires the tower's rocket weapon from the mouse, spending the static rocketBullet count
 * that every instance shares. Each Update hides the object once GameScript.HealthCount is zero,
 * shows and clamps the count, calls FireBullets, then aims. While the left button is held, the
 * game is unpaused and the cursor's world x lies in -12..16, the gun turns toward the cursor;
 * otherwise it eases back to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
//انظر الى شرح السكربت الخاص في السلاح العادي للتفاصيل
public class RocketGunScript : MonoBehaviour
{
    

    public GameObject TowerGun;
    public GameObject FireEffect;
    public GameObject FireEffectsSmoke;
    public GameObject EmptyBullet;
    public GameObject GunTowerBullet;
    public GameObject FirePos;
    public GameObject FireEffectsSmokePos;
    public GameObject EmbtyBulletsPos;
    public Text bulletCounttext;
    public static int rocketBullet;
    public Vector3 Mouse;
	public Animator GunAnimator;
    
    float nextFire;
    public float fireRate = 0.2f;
    float angle;

    
    Vector3 dir;
    Vector3 MousePostion;


    void Start()
    {
        
        FireEffect.SetActive(false);
        // Overrides the inspector value, so rockets leave at most once per second.
        fireRate = 1;
    }
    void Update()
    {
        //عند الانتهاء لايعود السلاح موجود
        if (GameScript.HealthCount <= 0)
        {
            gameObject.SetActive(false);
        }
       

        bulletCounttext.text = "" + rocketBullet;
        rocketBullet = (int)Mathf.Clamp(rocketBullet, 0, 400);//عدد الرصاصات لا يتجاوز 400
        
        MousePostion = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The aim uses this point shifted 10 pixels right and 10 down, not the raw cursor.
        Mouse = new Vector3(Input.mousePosition.x + 10, Input.mousePosition.y - 10, 0);//تعديل بعض الاحداثيات في الماوس
       
        FireBullets();

        if (Input.GetMouseButton(0) && MousePostion.x >= -12 && MousePostion.x <= 16 && UIScript.Paused == false)
        {
            dir = Mouse - Camera.main.WorldToScreenPoint(TowerGun.transform.position);
            // Example: dir (100, 100) gives 45 degrees, and Clamp then keeps the angle within
            // -60..80.
            angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            if (rocketBullet > 0)//اذا الرصاصات اكبر من صفر
            {
                // With zero rockets a held button changes nothing, so the gun stays where it was.
                TowerGun.transform.rotation = Quaternion.AngleAxis(Mathf.Clamp(angle, -60, 80), new Vector3(0f, 0f, .5f));

            }

        }
        
        else
        {
            // LerpAngle moves 8% of the way per frame: 50 degrees becomes 46, then about 42.3.
            TowerGun.transform.rotation = Quaternion.AngleAxis(Mathf.LerpAngle(TowerGun.transform.localEulerAngles.z, 0, .08f), new Vector3(0f, 0f, 1f));


        }


    }

    //أطلاق النار
    public void FireBullets()
    {

        if (Input.GetMouseButton(0) && Time.time > nextFire && MousePostion.x >= -12 && MousePostion.x <= 16 && rocketBullet > 0 && UIScript.Paused == false)
        {
            nextFire = Time.time + fireRate;
            rocketBullet--;//يقل واحد في اطلاق النار
            FireEffect.SetActive(true);
			GunAnimator.SetInteger ("fire", 1);
            Instantiate(GunTowerBullet, FirePos.transform.position, FirePos.transform.rotation);
            Instantiate(EmptyBullet, EmbtyBulletsPos.transform.position, EmptyBullet.transform.rotation);
            Instantiate(FireEffectsSmoke, FireEffectsSmokePos.transform.position, FireEffectsSmokePos.transform.rotation);
            Instantiate(FireEffectsSmoke, EmbtyBulletsPos.transform.position, EmbtyBulletsPos.transform.rotation);
            StartCoroutine("FireEnd");
        }
        // At exactly x = -12 or 16 a shot can fire and this branch still resets the animation in
        // the same call.
        if (Input.GetMouseButtonUp(0) || MousePostion.x <= -12 || MousePostion.x >= 16 || rocketBullet == 0)
        {
			GunAnimator.SetInteger ("fire", 0);
        }
    }
    IEnumerator FireEnd()
    {
        yield return new WaitForSeconds(0.03f);
        FireEffect.SetActive(false);
        GunAnimator.SetInteger ("fire", 0);
    }
}
