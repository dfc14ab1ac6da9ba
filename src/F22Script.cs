using UnityEngine;
using System.Collections;

public class F22Script : MonoBehaviour
{
	
	public GameObject BombPos;//مكان الاله القاذفه للقنابل

    public GameObject Bombeffect;
	public GameObject Bomb;//القنبله
    int bombCount;
	void Start ()
    {
        // Started by name so the same routine serves both the friendly and the enemy plane; the
        // tag decides the pattern.
        StartCoroutine("BombAttack");
	}
	
	void Update () {
        
        transform.Translate(13f * Time.deltaTime, 0f, 0f);//يتحرك الى الجهه اليمين
        // The plane lives ten seconds; at 13 units per second it crosses about 130 units before
        // removal.
        Destroy(gameObject, 10);}// بعد عشر ثوان الطائره تتدمير
	IEnumerator BombAttack()
    {//عشان تنزل القنابل
        if (gameObject.tag == "F22")//اذا الطائره صديقه
        {
           
            
            // The friendly plane drops four bombs, the first after 2.3 s and the rest 0.45 s
            // apart, ending 3.65 s after spawn.
            yield return new WaitForSeconds(2.3f);
            Instantiate(Bomb, BombPos.transform.position, Bomb.transform.rotation);
            Instantiate(Bombeffect, BombPos.transform.position, Bomb.transform.rotation);//ننزل القنبله والشراره
            yield return new WaitForSeconds(0.45f);
			Instantiate (Bomb, BombPos.transform.position, Bomb.transform.rotation);//ننزل القنبله مع تحديد موقعها
               Instantiate(Bombeffect, BombPos.transform.position, Bomb.transform.rotation);

            yield return new WaitForSeconds(0.45f);
			Instantiate (Bomb, BombPos.transform.position, Bomb.transform.rotation);
            Instantiate(Bombeffect, BombPos.transform.position, Bomb.transform.rotation);

            yield return new WaitForSeconds(0.45f);
			Instantiate (Bomb, BombPos.transform.position, Bomb.transform.rotation);
            Instantiate(Bombeffect, BombPos.transform.position, Bomb.transform.rotation);
        }
        // Any tag other than these two makes the plane fly past without dropping anything.
        if (gameObject.tag == "F22Enemy")//اذا الطائره عدو
        {
            yield return new WaitForSeconds(3.1f);
            Instantiate(Bomb, BombPos.transform.position, Bomb.transform.rotation);//ننزل قنبله واحده فقط
        }

	}
}
