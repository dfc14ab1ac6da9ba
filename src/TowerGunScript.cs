/*
 * Reacts to the shared tower health and to enemy hits on the tower. Update spawns one F22 whenever
 * the static F22Bool is raised, swaps sprites and effects by health, and keeps a stage in Damged
 * (0 fine, 1 damaged, 2 destroyed) so the camera shake and the three death effects happen once per
 * change. Enemy bullets, rockets and bombs subtract 0.3, 2 and 25 from GameScript.HealthCount.
 */
using UnityEngine;
using System.Collections;

public class TowerGunScript : MonoBehaviour
{
	public GameObject Impact;
	public GameObject ImpactSmoke;
	public Animator AlertAnimator;
	public GameObject RocketDamage;
	public GameObject DamageEffect;
	public GameObject DeadEffect;
	public Sprite DamgedTower;
	public Sprite FineTower;

    public GameObject EGG1;
    public GameObject EGG2;
    public GameObject EGG3;
    public GameObject EggDeath;
    
    /// <summary>
    /// True while AlertStop runs, so repeated hits do not start another alert coroutine.
    /// </summary>
    bool IsAttack = false;
    int Damged;

    public GameObject F22;
    public GameObject F22Pos;
    public GameObject Bombx;

    /// <summary>
    /// Setting this spawns one F22 on the next Update, which then clears it.
    /// </summary>
    public static bool F22Bool = false;


    void Start ()
    {
		
	}
	
	void Update ()
    {
        if (F22Bool == true)
        {
            Instantiate(F22, F22Pos.transform.position, F22.transform.rotation);
            F22Bool = false;
        }
        
	    // Above 70 resets the stage, so dropping below 70 again shakes the camera again; exactly
	    // 70 matches neither branch.
	    if(GameScript.HealthCount > 70){//الاجره في حاله الصحه الجيده
            Damged = 0;
	        DamageEffect.SetActive(false);
	        GetComponent<SpriteRenderer>().sprite = FineTower;
	    }
	    //اذا الصحه متوسطه
        if (GameScript.HealthCount < 70)
        {
            if (Damged == 0)
            {
                GameScript.CameraAnimationint = 1;//اهتزاز المدفع
                Damged = 1;
            }
            DamageEffect.SetActive(true);//الحريق
			GetComponent<SpriteRenderer>().sprite = DamgedTower;
        }
	    //اذا الصحه منخفضه
	    if(GameScript.HealthCount <= 0){
            // If health falls from above 70 to zero in one frame, the block above has already set
            // Damged to 1 this frame, so these effects still spawn.
            if (Damged == 1)
            {
                GameScript.CameraAnimationint = 1;
                Instantiate(EggDeath, EGG1.transform.position, Quaternion.identity);
                Instantiate(EggDeath, EGG2.transform.position, Quaternion.identity);
                Instantiate(EggDeath, EGG3.transform.position, Quaternion.identity);
            }
            EGG1.SetActive(false);
            EGG2.SetActive(false);
            EGG3.SetActive(false);
	        DeadEffect.SetActive(true);
            Damged = 2;
	    }
	}
	void OnTriggerEnter2D (Collider2D other)
	{
	    if(other.gameObject.tag == "EnemyBullet"){//اذا الضربه من رصاصه عدو
	        if(IsAttack == false){
	            AlertAnimator.SetInteger("Alert", 1);//انزال حدث
	            StartCoroutine("AlertStop");
	        }
	        Instantiate(Impact, other.transform.position, Quaternion.identity);//انميشن الانفجار
	        Instantiate(ImpactSmoke, other.transform.position, Quaternion.identity);//انميشن ارتداد الدخان
	        // From 100, 334 bullet hits empty the health, since 333 leave about 0.1.
	        GameScript.HealthCount -= 0.3f;//النزول من الصحه
	        Destroy(other.gameObject);
	    }
	    if(other.gameObject.tag == "EnemyRocket"){//اذا الضربه من صاروخ عدو
        
            if(IsAttack == false){
            AlertAnimator.SetInteger("Alert", 1);
            StartCoroutine("AlertStop");
        }
            Instantiate(Impact, other.transform.position, Quaternion.identity);
	        Instantiate(RocketDamage, other.transform.position, Quaternion.identity);
	        GameScript.HealthCount -= 2;
	        Destroy(other.gameObject);
	    }
        // Bombs skip the alert; four of them take full health to zero.
        if (other.gameObject.tag == "enemybomb")
        {
            Instantiate(Bombx, other.transform.position, Quaternion.identity);
            GameScript.CameraAnimationint = 1;
            GameScript.HealthCount -= 25;
            Destroy(other.gameObject);
        }
	}
    
    
    IEnumerator AlertStop(){//انزال حدث
        IsAttack = true;
        yield return new WaitForSeconds(5);//مدة التنبيه
        IsAttack = false;
        AlertAnimator.SetInteger("Alert", 0);
    }
}
