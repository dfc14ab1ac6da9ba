/*
 * Aims and fires the tower's standard gun from the mouse, spending the static SGunBullet count
 * that every instance shares and that GameScript.Start sets to 100. Update hides the object once
 * GameScript.HealthCount reaches zero, shows and clamps the ammo to 0..400, fires, and then aims.
 * With the button held, the game unpaused and the cursor's world x in -12..16, the gun turns
 * toward the cursor; otherwise it eases back to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SGunScript : MonoBehaviour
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
    public static int SGunBullet = 0;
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
        // Zeroes the shared ammo; the 0.2 s interval allows about five shots per second while the
        // button is held.
        SGunBullet = 0;
        fireRate = 0.2f;
    }
    void Update()
    {
		
		if (GameScript.HealthCount <= 0) {
			gameObject.SetActive (false);
		}
        bulletCounttext.text = "" + SGunBullet;
        SGunBullet = (int)Mathf.Clamp(SGunBullet, 0, 400);
        

        MousePostion = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Shifted 10 pixels right and 10 down; the aim angle is taken from this point.
        Mouse = new Vector3(Input.mousePosition.x + 10, Input.mousePosition.y - 10,0);
       
        FireBullets();

        if (Input.GetMouseButton(0) && MousePostion.x >= -12 && MousePostion.x <= 16 && UIScript.Paused == false)
        {//اذا الضغط على زر اطلاق النار

            dir = Mouse - Camera.main.WorldToScreenPoint(TowerGun.transform.position);
            angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            if (SGunBullet > 0)//اذا الرصاصات اكبر من صفر
            {
                // Example: an angle of 95 degrees is clamped to 80, and with no ammo the gun is
                // not turned at all.
                TowerGun.transform.rotation = Quaternion.AngleAxis(Mathf.Clamp(angle, -60, 80), new Vector3(0f, 0f, .5f));
            }

        }
       
        else
        {
            // Eases 8% of the remaining angle per frame toward zero, so 30 degrees becomes 27.6.
            TowerGun.transform.rotation = Quaternion.AngleAxis(Mathf.LerpAngle(TowerGun.transform.localEulerAngles.z, 0, .08f), new Vector3(0f, 0f, 1f));

        }


    }

    //اطلاق النار
    public void FireBullets()
    {

        if (Input.GetMouseButton(0) && Time.time > nextFire && MousePostion.x >= -12 && MousePostion.x <= 16 && SGunBullet > 0 && UIScript.Paused == false)
        {//اذا الاطلاق اكر من السرعه و الرصاصات اكبر من صفر و لاتاحرك الماوس خارج الامتداد المحدد
            nextFire = Time.time + fireRate;
            SGunBullet--;
            FireEffect.SetActive(true);
			GunAnimator.SetInteger("fire", 1);
			
            Instantiate(GunTowerBullet, FirePos.transform.position, FirePos.transform.rotation);			//توليد الرصاصات افتراضيا
            Instantiate(EmptyBullet, EmbtyBulletsPos.transform.position, EmptyBullet.transform.rotation);	//توليد الرصاصات الفارغه
            Instantiate(FireEffectsSmoke, FireEffectsSmokePos.transform.position, FireEffectsSmokePos.transform.rotation);//دخان اطلاق
            Instantiate(FireEffectsSmoke, EmbtyBulletsPos.transform.position, EmbtyBulletsPos.transform.rotation);//دخان الرصاصات
            StartCoroutine("FireEnd");
        }
        if (Input.GetMouseButtonUp(0) || MousePostion.x <= -12 || MousePostion.x >= 16 || SGunBullet == 0)
        {
			GunAnimator.SetInteger("fire", 0);
        }
    }
    /// <summary>
    /// Only hides the flash; the fire animation is reset by the final check in FireBullets.
    /// </summary>
    IEnumerator FireEnd()
    {
        yield return new WaitForSeconds(0.03f);
        FireEffect.SetActive(false);
        
    }
}
